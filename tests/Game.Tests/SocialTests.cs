/*
 * Tests chat, mail, buddies and profiles through the function menu, the mini chat and pushed
 * server replies, in the shared game run. Each test starts from the main city. Open, Channel and
 * Say wrap the clicks that the tests repeat. Refusals show in the yes-box message that OK
 * dismisses. Successes are checked by the exact request sent or by Role.ROLE's buddy list.
 */
using Xunit;

namespace Game.Tests
{
    /// <summary>Chat, mail, buddies and the player profile.</summary>
    [Collection("Game")]
    public class SocialTests
    {
        private const string FUNCTION = "ROOT/Anchor_BottomRight/GUIMainMenu(Clone)/BottomMenu/GameObject/Function";
        private const string CHAT = "ROOT/Anchor_Center/GUIChat(Clone)/";
        private const string MAIL = "ROOT/Anchor_Center/MailPanel(Clone)/";
        private const string READ = "ROOT/Anchor_Center/Read(Clone)/All_Button/";
        private const string BUDDY = "ROOT/Anchor_Center/GUIBuddy(Clone)/";
        private const string PROFILE = "ROOT/Anchor_Center/Player_information(Clone)/";
        private const string MESSAGE = "GUIMessageYes(Clone)/Dats/Message  \"";
        private const string OK = "ROOT/Anchor_Center/GUIMessageYes(Clone)/All_Button/Yes_Center";
        private readonly GameRun m_cRun;

        public SocialTests(GameRun run)
        {
            m_cRun = run;
        }

        /// <summary>
        /// Opens the function menu first, since the button is only reachable from there.
        /// </summary>
        private void Open(string button)
        {
            m_cRun.Click(FUNCTION);
            m_cRun.Click("ROOT/Anchor_Center/GUIFunction(Clone)/Buttons/" + button);
        }

        /// <summary>
        /// The chat type list's entries are named by index, so 2 and 3 select the second and third
        /// channels used below.
        /// </summary>
        private void Channel(int index)
        {
            m_cRun.Click(CHAT + "Pop/TypePop");
            m_cRun.Click(CHAT + "Pop/TypePop/List/" + index);
        }

        /// <summary>
        /// Sending happens only through the Send click after the text is typed.
        /// </summary>
        private void Say(string text)
        {
            m_cRun.Type(CHAT + "Buttons/Input", text);
            m_cRun.Click(CHAT + "Buttons/Send");
        }

        [Fact]
        public void ChatGoesOutFilteredOnTheChannelsTheLevelAllowsAndComesBackToTheStrip()
        {
            m_cRun.ToMainCity();
            m_cRun.Click("ROOT/Anchor_BottomLeft/MiniChat(Clone)");
            // The world channel needs level 5.
            Say("大家好");
            m_cRun.AssertShows(MESSAGE + "等级不足，无法在此频道发言\"");
            m_cRun.Click(OK);

            Channel(2);
            Say("你这个笨蛋");
            // The echo replaces the filtered word with ** and comes back inside the legion colour
            // tags.
            m_cRun.Until(() => m_cRun.Shows(CHAT + "DragPanel/Text  \"[c8d29c][[c8d29c]军团][C88383]赵国[-].赵云:你这个**\\n\""), "the legion message back");
            m_cRun.Click(CHAT + "Buttons/Close");
            // Closing the chat leaves the last message on the mini chat strip.
            m_cRun.AssertShows("MiniChat(Clone)/nametext  \"你这个**\"");
            m_cRun.Click("ROOT/Anchor_BottomLeft/MiniChat(Clone)");

            Channel(3);
            // The private channel first asks for the recipient's name in Chat_pop.
            m_cRun.Type("ROOT/Anchor_Center/Chat_pop(Clone)/Dats/PlayerName", "李牧");
            m_cRun.Click("ROOT/Anchor_Center/Chat_pop(Clone)/All_Button/OK");
            Say("明日出兵");
            // Request 180 carries chatType 3 and the recipient, and the message goes out encoded
            // rather than as typed.
            m_cRun.Until(() => m_cRun.Received("ext 180 {\"chatType\":3,\"message\":\"AAzmmI7ml6Xlh7rlhbU=\",\"toRoleName\":\"李牧\"}"), "the private message");
            // The echo comes back as sent to 李牧.
            m_cRun.Until(() => m_cRun.Shows("密往][C88383]赵国[-].李牧:明日出兵"), "the private message back");
        }

        [Fact]
        public void MailIsReadAnsweredAndDeletedAndItsSenderBefriendedButNotWithoutATitle()
        {
            m_cRun.ToMainCity();
            Open("Mail");
            string list = MAIL + "Parent/Receive(Clone)/ClipPanel/Parent/";
            m_cRun.Until(() => m_cRun.Shows(list + "Mail(Clone)#2/Info/Title  \"结盟之约\""), "the mails");

            m_cRun.Click(MAIL + "All_Button/Write");
            m_cRun.Type(MAIL + "Parent/Write(Clone)/Dats/Name", "李牧");
            m_cRun.Click(MAIL + "Parent/Write(Clone)/Send");
            // A mail with a recipient but no title is refused before anything is sent.
            m_cRun.AssertShows(MESSAGE + "邮件标题不能为空\"");
            m_cRun.Click(OK);

            m_cRun.Click(MAIL + "All_Button/Receive");
            m_cRun.Click(list + "Mail(Clone)/Info");
            m_cRun.Until(() => m_cRun.Shows("Read(Clone)/Dats/MsgPanel/Msg  \"廉颇想加你为好友。\""), "the friend request read");
            // Reading the first mail turns its state icon to Mail_Open.
            m_cRun.AssertShows(list + "Mail(Clone)/Info/State  [Mail_Open]");
            m_cRun.Click(READ + "AddBuddy");
            // Adding the sender puts buddy 20003 into the role's buddy list.
            m_cRun.Until(() => Role.ROLE.GetBuddyProperty().GetBuddy(20003) != null, "the sender befriended");
            m_cRun.Click(READ + "Delete");
            m_cRun.Until(() => !m_cRun.Shows(list + "Mail(Clone)#2"), "the mail deleted");

            // After the delete, the remaining mail is the first row. Re fills the recipient and a
            // title of 回复： plus the old title, which is why this Send passes the title check.
            m_cRun.Click(list + "Mail(Clone)/Info");
            m_cRun.Until(() => m_cRun.Shows(READ + "Re  *"), "the mail read");
            m_cRun.Click(READ + "Re");
            m_cRun.Type(MAIL + "Parent/Write(Clone)/Dats/Text", "愿与将军共守邯郸");
            m_cRun.Click(MAIL + "Parent/Write(Clone)/Send");
            m_cRun.Until(() => m_cRun.Shows(MESSAGE + "邮件发送成功！\""), "the answer sent");
            Assert.True(m_cRun.Received("ext 301 {\"title\":\"回复：结盟之约\",\"message\":\"愿与将军共守邯郸\",\"roleName\":\"李牧\"}"));
        }

        [Fact]
        public void ABuddyFoundByNameIsAddedAndOneMovesToTheBlackList()
        {
            m_cRun.ToMainCity();
            Open("Buddy");
            string rows = BUDDY + "Parent/GUIBuddyRoleDat(Clone)";
            m_cRun.Until(() => m_cRun.Shows(rows + "/Name  \"李牧\""), "the buddies");
            m_cRun.Type(BUDDY + "Dats/NameInput", "无名氏");
            m_cRun.Click(BUDDY + "Buttons/Search");
            m_cRun.Until(() => m_cRun.Shows(MESSAGE + "没有找到该玩家\""), "no one found");
            m_cRun.Click(OK);

            // Adding 廉颇 through the search result moves 李牧 from the first row to row #2.
            m_cRun.Type(BUDDY + "Dats/NameInput", "廉颇");
            m_cRun.Click(BUDDY + "Buttons/Search");
            string found = "ROOT/Anchor_Center/GUISearchBuddyResult(Clone)/";
            m_cRun.Until(() => m_cRun.Shows(found + "Parent/SearchBuddyRoleDat(Clone)/Name  \"廉颇\""), "the search result");
            m_cRun.Click(found + "Parent/SearchBuddyRoleDat(Clone)");
            m_cRun.Click(found + "All_Button/Add");
            m_cRun.Until(() => m_cRun.Shows(rows + "#2/Name  \"李牧\""), "the buddy added");
            m_cRun.Click(found + "All_Button/Close");

            m_cRun.Click(rows + "#2");
            // Blacklisting 李牧 removes buddy 20002. On the Black tab he becomes the first row, and
            // deleting him there sends request 204.
            m_cRun.Click("ROOT/Anchor_Center/BuddyPopMenu(Clone)/AddBlack");
            m_cRun.Until(() => Role.ROLE.GetBuddyProperty().GetBuddy(20002) == null, "李牧 no buddy");
            m_cRun.Click(BUDDY + "Buttons/Tag/Black");
            m_cRun.Until(() => m_cRun.Shows(rows + "/Name  \"李牧\""), "李牧 on the black list");
            m_cRun.Click(rows);
            m_cRun.Click("ROOT/Anchor_Center/BuddyPopMenu(Clone)/Delete");
            m_cRun.Until(() => !m_cRun.Shows("\"李牧\""), "李牧 off the black list");
            Assert.True(m_cRun.Received("ext 204 {\"roleID\":20002}"));
        }

        [Fact]
        public void TheOwnProfileTakesASignatureAndAnothersOffersFriendship()
        {
            m_cRun.ToMainCity();
            m_cRun.Click("ROOT/Anchor_TopLeft/RoleInfo(Clone)/Dats/Icon");
            m_cRun.Until(() => m_cRun.Shows(PROFILE + "Dats/Guojia_la  \"赵国\""), "the own profile");
            // The own profile offers no add-friend button.
            Assert.False(m_cRun.Shows(PROFILE + "All_Button/AddFriend_Button"));
            // Typing the signature alone, with no button clicked, is enough for request 142 to go
            // out.
            m_cRun.Type(PROFILE + "Dats/Notice", "誓守赵国");
            m_cRun.Until(() => m_cRun.Received("ext 142 {\"signature\":\"誓守赵国\"}"), "the signature");

            // Another player's profile, as the server shows it.
            m_cRun.Reply("push/profile", "[{\"cmd\": \"242\", \"params\": {\"roleID\": 20002, \"roleName\": \"李牧\", \"level\": 12, \"countryID\": 1, " +
                "\"serviceValue\": 300, \"buildingValue\": 0, \"legionName\": \"\", \"countryOffice\": 1, \"signature\": \"\", \"roleType\": 1, \"sex\": 0}}]");
            // In the pushed profile, countryOffice 1 shows as 太师, and its add-friend button sends
            // request 200 for roleID 20002.
            m_cRun.Until(() => m_cRun.Shows(PROFILE + "Dats/Zhiwei_la  \"太师\""), "李牧's profile");
            m_cRun.Click(PROFILE + "All_Button/AddFriend_Button");
            m_cRun.Until(() => m_cRun.Received("ext 200 {\"roleID\":20002}"), "the friendship asked for");
        }
    }
}
