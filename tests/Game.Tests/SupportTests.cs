/*
 * Exercises the support features through the shared GameRun: guide steps started by a task push,
 * finishing tasks from the task list, server pushes shown as badges, notices and messages, the bug
 * report, the sound switch, and the global help leading to the abyss. Tests start from ToMainCity
 * and feed server commands with Reply under push/ keys. They click GUI paths built from the
 * constants below and assert on shown text and on the ext requests sent. The abyss test edits the
 * 750 reply file and restores the original text in finally, because the run is shared with the
 * other classes of the Game collection.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The tasks, the guide, the help, the bug report and the sound setting.</summary>
    [Collection("Game")]
    public class SupportTests
    {
        private const string FUNCTION = "ROOT/Anchor_BottomRight/GUIMainMenu(Clone)/BottomMenu/GameObject/Function";
        private const string MESSAGE = "ROOT/Anchor_Center/GUIMessageYes(Clone)/";
        private const string GUIDE = "ROOT/Anchor_Center/Guide(Clone)/";
        private const string TASK = "ROOT/Anchor_Center/Mission(Clone)/";
        /// <summary>
        /// A single command 223 push reporting mission 1002 complete with its first sub-condition
        /// done; both task tests send it to reach a done-task state.
        /// </summary>
        private const string TASK_DONE = "[{\"cmd\": \"223\", \"params\": {\"missionID\": 1002, \"complete\": true, \"subCompletes\": [1]}}]";
        private readonly GameRun m_cRun;

        public SupportTests(GameRun run)
        {
            m_cRun = run;
        }

        [Fact]
        public void TheGuidePointsAtTheTasksThenShowsTheirFinishButtonAndSavesEachStep()
        {
            m_cRun.ToMainCity();
            // The hall at level 2: the server reports the second task done, which starts step 3.
            m_cRun.Reply("push/task", TASK_DONE);
            // The guide text changes only after the push has been handled, so the wait is on the
            // step-3 text rather than on the push.
            m_cRun.Until(() => m_cRun.Shows(GUIDE + "TxtPanel/Txt  \"点击这里查看您的任务。\""), "the guide's step 3");
            // A click counts once the text is typed out.
            m_cRun.Frames(5);
            m_cRun.Click(GUIDE + "Parent/RemindBtn");
            // RemindBtn, clicked through the guide, opens the task window on the finished
            // hall-upgrade condition.
            m_cRun.AssertShows(TASK + "Dats/ConditionTxt  \"升级官府到2级    ([8ebd74]已完成[-])\"");
            m_cRun.Until(() => m_cRun.Shows(GUIDE + "TxtPanel/Txt  \"任务完成后，点击领取按钮就可以得到奖励。\""), "the guide's step 4");
            m_cRun.Frames(5);
            // The guide's Finish highlight only shows a hint box; the task is finished later by
            // the window's own Finish button.
            m_cRun.Click(GUIDE + "Parent/Finish");
            m_cRun.AssertShows(MESSAGE + "Dats/Message  \"完成任务后点击这里领取奖励。\"");
            m_cRun.Click(MESSAGE + "All_Button/Yes_Center");
            // Clicking Black closes the guide overlay; the Null check proves it is gone before the
            // task window's Finish is clicked.
            m_cRun.Click(GUIDE + "Black");
            Assert.Null(Host.Find(GUIDE + "Black"));
            m_cRun.Click(TASK + "All_Button/Finish");
            m_cRun.Until(() => m_cRun.Received("ext 221 {\"missionID\":1002}"), "the task finished");
            // Each guide step reached is saved by its own ext 145, one with guideIndex 3 and one
            // with 4.
            Assert.True(m_cRun.Received("ext 145 {\"guideIndex\":3}") && m_cRun.Received("ext 145 {\"guideIndex\":4}"));
        }

        [Fact]
        public void ADoneTaskIsFinishedFromTheTaskListAndItsNextOneGivesTheHerosOrder()
        {
            m_cRun.ToMainCity();
            // Setting the guide index to 4 makes the client treat the guide steps of the test
            // above as done, so no guide overlay is opened here.
            Role.ROLE.GetBaseProperty().IGuideIndex = 4;
            m_cRun.Reply("push/task", TASK_DONE);
            // Icon GG on the task reminder marks the pushed task as done.
            m_cRun.Until(() => m_cRun.Shows("MissionRemindContain(Clone)/Icon  [GG]"), "the task done");
            string remind = "ROOT/Anchor_Left/MissionRemind(Clone)/Buttons/RemindBtn";
            string task = TASK;
            m_cRun.Click(remind);
            m_cRun.AssertShows(task + "Dats/ConditionTxt  \"升级官府到2级    ([8ebd74]已完成[-])\"");
            // The reward is matched as the last line of the text, with the newline escaped and
            // ending just before the closing quote.
            m_cRun.AssertShows("\\n寻访令 × 1   \"");
            m_cRun.Click(task + "All_Button/Finish");
            // Finishing 1002 must bring the next task into the reminder already done: both the GG
            // icon and its text are required.
            m_cRun.Until(() => m_cRun.Shows("Icon  [GG]") && m_cRun.Shows("Txt  \"建造兵营\""), "the next task, done");

            m_cRun.Click(remind);
            m_cRun.AssertShows(task + "Dats/ConditionTxt  \"建造兵营    ([8ebd74]已完成[-])\"");
            m_cRun.Click(task + "All_Button/Finish");
            // The second finish gives item 53002; it is checked both in the reward box and, after
            // a wait, as one item in the bag.
            m_cRun.Until(() => m_cRun.Shows("\"恭喜获得 庞涓招募令 道具, 使用后可以获得 庞涓 英雄\""), "the reward box");
            m_cRun.Until(() => Role.ROLE.GetItemProperty().GetItemNum(53002) == 1, "the order in the bag");
            // Mission 1601 is the second task finished, after 1002.
            Assert.True(m_cRun.Received("ext 221 {\"missionID\":1601}"));
        }

        [Fact]
        public void TheServersPushesShowAsBadgesNoticesAndMessagesAndTheNoticesAreListed()
        {
            m_cRun.ToMainCity();
            // One reply carries six pushes: two command 40 counts with types 4 and 2, a 480
            // scrolling notice, a 481 notice box, a 13 action message and a 12 message box; the
            // wait is on the last of them.
            m_cRun.Reply("push/news", "[{\"cmd\": \"40\", \"params\": {\"type\": 4, \"num\": 2}}, {\"cmd\": \"40\", \"params\": {\"type\": 2, \"num\": 1}}, " +
                "{\"cmd\": \"480\", \"params\": {\"notice\": \"国战开启\", \"count\": 1}}, {\"cmd\": \"481\", \"params\": {\"notice\": \"今晚维护\"}}, " +
                "{\"cmd\": \"13\", \"params\": {\"message\": \"洛阳失守\"}}, {\"cmd\": \"12\", \"params\": {\"message\": \"操作过于频繁\"}}]");
            m_cRun.Until(() => m_cRun.Shows(MESSAGE + "Dats/Message  \"操作过于频繁\""), "the pushes");
            // The badge and the notification icon are only asserted after that wait, since all six
            // pushes arrive in the same reply.
            m_cRun.AssertShows("GUIMainMenu(Clone)/BottomMenu/GameObject/Function/Notification/Num  \"2\"");
            m_cRun.AssertShows("Notification(Clone)/lists/NotificationBtn(Clone)  [DongYuan_small_icon]");
            // The scrolling notice gets its own wait instead of an immediate assert.
            m_cRun.Until(() => m_cRun.Shows("SystemText(Clone)/text  \"国战开启\""), "the scrolling notice");
            m_cRun.AssertShows("GUIBoxSysNotice(Clone)/Dats/Message  \"今晚维护\"");
            m_cRun.AssertShows("ActionMessage(Clone)/Text  \"洛阳失守\"");

            m_cRun.Click(FUNCTION);
            m_cRun.Click("ROOT/Anchor_Center/GUIFunction(Clone)/Buttons/Notice");
            // "#2" is the second notice title; the first title's Time text is compared with its
            // trailing space.
            m_cRun.Until(() => m_cRun.Shows("SystemNoticeTitle(Clone)#2/Title  \"维护说明\""), "the notices");
            m_cRun.AssertShows("SystemNoticeTitle(Clone)/Time  \"2026年12月1日 \"");
        }

        [Fact]
        public void AnEmptyBugReportIsRefusedAndAWrittenOneSent()
        {
            m_cRun.ToMainCity();
            m_cRun.Click(FUNCTION);
            m_cRun.Click("ROOT/Anchor_Center/GUIFunction(Clone)/Buttons/Bug");
            string bug = "ROOT/Anchor_Center/Bug(Clone)/";
            // Sending with the input still empty must be refused with a message box, which is
            // closed before typing.
            m_cRun.Click(bug + "All_Button/Send_Center");
            m_cRun.AssertShows(MESSAGE + "Dats/Message  \"Bug描述不能为空\"");
            m_cRun.Click(MESSAGE + "All_Button/Yes_Center");
            m_cRun.Type(bug + "Dats/Input", "打完怪后地图没有刷新");
            m_cRun.Click(bug + "All_Button/Send_Center");
            // The thanks box must show straight after the click, while the ext 490 request
            // carrying the typed text is waited for.
            m_cRun.AssertShows(MESSAGE + "Dats/Message  \"谢谢您对我们游戏的支持!!\"");
            m_cRun.Until(() => m_cRun.Received("ext 490 {\"bug\":\"打完怪后地图没有刷新\"}"), "the report sent");
        }

        [Fact]
        public void SoundTurnedOffIsKeptForTheLoginAndTurnedOnThere()
        {
            m_cRun.ToMainCity();
            m_cRun.Click(FUNCTION);
            m_cRun.Click("ROOT/Anchor_Center/GUIFunction(Clone)/Buttons/Sound");
            string sound = "ROOT/Anchor_Center/GUISound(Clone)/Dats/";
            // "(x)" and "( )" are the checked and unchecked states of a box; Open starts checked.
            m_cRun.AssertShows(sound + "Open  (x)");
            m_cRun.Click(sound + "Close");
            m_cRun.AssertShows(sound + "Open  ( )");
            // Turning sound off must reach both the sound manager's BEnable and the stored
            // SoundOpen value 0.
            Assert.False(Game.Base.Singleton<GameManager>.GetInstance().GetSoundManager().BEnable);
            Assert.Equal(0, PlayerPrefs.GetInt("SoundOpen"));

            // The login screen's box is the mute box.
            m_cRun.ToLogin();
            m_cRun.Click("ROOT/Anchor_Center/StartNewGame(Clone)");
            string box = "ROOT/Anchor_Center/LoginPanel(Clone)/All_Button/Sound";
            // The login box starts checked, because SoundOpen 0 carries over from the main city.
            m_cRun.Until(() => m_cRun.Shows(box + "  (x)"), "the login muted");
            m_cRun.Click(box);
            m_cRun.AssertShows(box + "  ( )");
            // Clicking the box there turns sound back on, with BEnable true and SoundOpen 1.
            Assert.True(Game.Base.Singleton<GameManager>.GetInstance().GetSoundManager().BEnable);
            Assert.Equal(1, PlayerPrefs.GetInt("SoundOpen"));
        }
        [Fact]
        public void TheGlobalHelpLeadsToTheAbyssWhoseDailyEntryIsExplainedOnceUsed()
        {
            // The 750 reply is read from the reply directory; Replace turns every "count": 0 in it
            // into 3, and that copy is served instead.
            string stages = File.ReadAllText(Path.Combine(m_cRun.ReplyDir, "750.json"));
            m_cRun.Reply("750", stages.Replace("\"count\": 0", "\"count\": 3"));
            try
            {
                m_cRun.ToMainCity();
                m_cRun.Click("ROOT/Anchor_TopLeft/RoleInfo(Clone)/HelpInfo");
                string row = "ROOT/Anchor_Center/Help_Global(Clone)/Dats/Help_GlobalChild(Clone)#2";
                m_cRun.AssertShows(row + "/Name  \"深渊\"");
                m_cRun.Click(row + "/Enter");
                string list = "ROOT/Anchor_Center/AbyssSceneList(Clone)/";
                // With the count at 3, the list reports no entries left for today.
                m_cRun.Until(() => m_cRun.Shows(list + "Num  \"今日剩余0次\""), "the abyss");
                m_cRun.Click(list + "Buttons/Info");
                m_cRun.Click("ROOT/Anchor_Center/Help_Abyss(Clone)/All_Button/Close");
                // Once Close is clicked, a match on the bare object name must find nothing.
                Assert.False(m_cRun.Shows("Help_Abyss(Clone)"));
                // Clicking a scene with no entries left shows the daily-entry help instead of
                // asking the server, so no ext 751 may be sent.
                m_cRun.Click(list + "SceneList/Scene01");
                m_cRun.AssertShows("AbyssHelp(Clone)/Dats/Text  \"深渊每天可以进入一次。\"");
                Assert.False(m_cRun.Received("ext 751"));
            }
            finally
            {
                // The unchanged file text goes back so the other tests get the original 750 reply.
                m_cRun.Reply("750", stages);
            }
        }
    }
}
