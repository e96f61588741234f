/*
 * Tests TDAnimation's three play modes and the attack, hurt and death states of army objects. A
 * stub atlas with shuffled sprite names backs each animation, and the tests count calls to Update,
 * using UPDATES_PER_FRAME to turn frames into updates. For armies, two TDArmy objects are made
 * through the CObjectManager singleton and given commands. The manager is then updated until the
 * army's command state clears, and the state it is left in is checked.
 */
using System.Collections.Generic;
using Game.Base;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Sprite frame animations and the armies of a battle replay.</summary>
    public class AnimationTests
    {
        // Frame loop updates that make up one frame of an animation at speed 1.
        static readonly int UPDATES_PER_FRAME = Mathf.RoundToInt(TDAnimation.FRAME_TIME / Time.deltaTime);

        /// <summary>
        /// Each name becomes one sprite in the list, in the order given, with only its name set.
        /// </summary>
        static UIAtlas MakeAtlas(params string[] names)
        {
            UIAtlas atlas = new GameObject("Atlas").AddComponent<UIAtlas>();
            List<UIAtlas.Sprite> sprites = new List<UIAtlas.Sprite>();
            foreach (string name in names)
                sprites.Add(new UIAtlas.Sprite { name = name });
            atlas.spriteList = sprites;
            return atlas;
        }

        /// <summary>
        /// Plays the "idel" animation for the given number of updates and hands back the sprite so
        /// the test can read the frame shown. Of these names, the tests expect only idel1, idel2
        /// and idel3, shown in numeric order.
        /// </summary>
        static TDAnimation PlayIdel(TDAnimationMode mode, int updates, out UISprite sprite)
        {
            // The atlas order is not the frame order; other animations and names share the prefix.
            UIAtlas atlas = MakeAtlas("idel2", "idel1", "idle1", "idel3", "idelBack", "attack1");
            sprite = new GameObject("Effect").AddComponent<UISprite>();
            sprite.atlas = atlas;
            TDAnimation animation = new TDAnimation(atlas, sprite);
            animation.Play("idel", mode);
            for (int i = 0; i < updates; i++)
                animation.Update();
            return animation;
        }

        [Fact]
        public void OnceStopsOnTheLastFrameAfterTheFramesTime()
        {
            UISprite sprite;
            // This is one update short of three frames' time, so the last frame is up but the
            // animation still plays. The next update ends it, and the frame stays on idel3.
            TDAnimation animation = PlayIdel(TDAnimationMode.Once, 3 * UPDATES_PER_FRAME - 1, out sprite);
            Assert.Equal("idel3", sprite.spriteName);
            Assert.True(animation.IsPlay());

            animation.Update();
            Assert.Equal("idel3", sprite.spriteName);
            Assert.False(animation.IsPlay());
        }

        [Fact]
        public void LoopWrapsToTheFirstFrame()
        {
            UISprite sprite;
            // After exactly three frames' time, the loop has passed idel3 and is back on idel1.
            TDAnimation animation = PlayIdel(TDAnimationMode.Loop, 3 * UPDATES_PER_FRAME, out sprite);
            Assert.Equal("idel1", sprite.spriteName);
            Assert.True(animation.IsPlay());
        }

        [Fact]
        public void PingPongTurnsBackAndStopsOnTheFirstFrame()
        {
            UISprite sprite;
            // After three frames' time, the animation has gone idel1, idel2, idel3 and turned back
            // to idel2. Two more frames reach idel1, where it stops.
            TDAnimation animation = PlayIdel(TDAnimationMode.PingPong, 3 * UPDATES_PER_FRAME, out sprite);
            Assert.Equal("idel2", sprite.spriteName);
            Assert.True(animation.IsPlay());

            for (int i = 0; i < 2 * UPDATES_PER_FRAME; i++)
                animation.Update();
            Assert.Equal("idel1", sprite.spriteName);
            Assert.False(animation.IsPlay());
        }

        static ArmyObject CreateArmy(Transform warPoint, Vector2 pos)
        {
            // As GUIBattleBase.SetBattleInfoDat: a TDArmy over the soldier's atlas and formation,
            // made an army object at its grid cell, idle.
            UIAtlas atlas = MakeAtlas("idle1", "idle2", "attack1", "attack2", "attack3", "hurt1", "hurt2");
            // Three formation offsets, and the count passed to TDArmy comes from the array's first
            // dimension, which is 3.
            float[,] posInfos = { { -10f, 0f }, { 0f, 10f }, { 10f, 0f } };
            TDArmy tdArmy = new TDArmy(warPoint, atlas, posInfos, posInfos.GetLength(0), 0);
            ArmyObject armyOb = Singleton<CObjectManager>.GetInstance().CreateArmy(tdArmy);
            armyOb.SetLocalPos(pos);
            armyOb.GetStateControl().Idle();
            return armyOb;
        }

        /// <summary>
        /// The loop is capped at 100 manager updates, so a command that never clears ends the loop
        /// and the assertions that follow then fail.
        /// </summary>
        static void RunUntilDone(ArmyObject armyOb)
        {
            for (int i = 0; i < 100 && armyOb.GetStateControl().GetCurrentCmdState() != null; i++)
                Singleton<CObjectManager>.GetInstance().Update();
        }

        [Fact]
        public void ArmyAttacksAndAnArmyWithoutSoldiersDies()
        {
            Transform warPoint = new GameObject("WarPoint").transform;
            ArmyObject attacker = CreateArmy(warPoint, new Vector2(-100f, 0f));
            ArmyObject target = CreateArmy(warPoint, new Vector2(100f, 0f));

            attacker.GetStateControl().CmdAttack(target);
            // The attack state only shows after one manager update following the command.
            Singleton<CObjectManager>.GetInstance().Update();
            Assert.Equal(eSTATE_TYPE.STATE_ATTACK, attacker.GetStateControl().GetState());
            Assert.Equal(CmdStateBase.CMD_TYPE.CMD_ATTACK, attacker.GetStateControl().GetCurrentCmdState().GetCmdType());
            RunUntilDone(attacker);
            Assert.Null(attacker.GetStateControl().GetCurrentCmdState());
            Assert.Equal(eSTATE_TYPE.STATE_IDLE, attacker.GetStateControl().GetState());

            // As GUIBattleBase when a hit leaves no troops: every soldier drawn goes, then the
            // army is hurt.
            target.RemoveNumFront(target.GetNum());
            target.GetStateControl().CmdHurt();
            RunUntilDone(target);
            Assert.Equal(eSTATE_TYPE.STATE_DIE, target.GetStateControl().GetState());

            // The manager is a singleton, so both armies are removed here and do not stay among
            // its objects after this test.
            Singleton<CObjectManager>.GetInstance().RemoveObject(attacker);
            Singleton<CObjectManager>.GetInstance().RemoveObject(target);
        }
    }
}
