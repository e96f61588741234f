/// <summary>
/// ID and the combat figures are read-only; the hero and both soldier counts can be set.
/// </summary>
public interface IArmy
{
    int ID		{get;}				//部队ID
	int Defence { get; }			//城墙防守防御力
	int Attack  { get; }			//兵力-伤兵率-甲=攻击力
	int Speed	{ get; }			//耐力
	int FightPoint { get; }			//战力
	Hero ArmyHero { get; set; }		//英雄
	int MaxSoldier { get; set; }	//最大携带兵力
	int SoldierNum { get; set; }	//士兵数量
	string SpriteName { get; }      //名称
}
