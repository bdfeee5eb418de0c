// Plays the game through the example's scenes, clicks and frames, as a player would.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Com.LudumDare.Sacrifice;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game and the stand-in keep static state: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests{
    // One test for each job of the game, then the rules that they rest on
    public class GameTests
    {
        static readonly string[] tutorial = { "click Play", "click Start", "click Dagger", "click Tutorial", "click Next" };

        static GameManager Manager => Object.FindObjectOfType<GameManager>();

        // Plays the commands from the start and gives the last screen
        static string Play(params string[] commands)
        {
            string screen = Program.Begin();
            foreach (string command in commands) screen = Program.Do(command);
            return screen;
        }

        static List<T> OnScreen<T>() where T : Component
        {
            return Engine.Active().Select(go => go.GetComponent<T>()).Where(c => c != null).ToList();
        }

        // Picks the item of the zone's type whose id is offset from the one it needs, and uses it there
        static string Use(ZoneInteractionManager zone, int offset)
        {
            Program.Do("click " + OnScreen<ObjectTaker>().First(item => item.myType == zone.typeNeeded && item.id == (zone.idNeeded + offset) % 4).gameObject.name);
            return Program.Do("click " + zone.gameObject.name);
        }

        // Uses on each zone of the current person the item it needs, or a wrong one of that type
        static void Serve(bool right)
        {
            foreach (ZoneInteractionManager zone in OnScreen<ZoneInteractionManager>()) Use(zone, right ? 0 : 1);
        }

        // Which bodies NewBody brings on that day, in the order of the list
        static IEnumerable<string> Draws(int day)
        {
            GameManager.day = day;
            HashSet<string> drawn = new HashSet<string>();
            for (int i = 0; i < 300; i++)
            {
                Object.Destroy(Manager.currentBody);
                Manager.NewBody();
                drawn.Add(Manager.currentBody.name);
            }
            return Manager.bodies.Select(body => body.name).Where(drawn.Contains).ToList();
        }

        /// <summary>Job 1: Play, Credits twice, the game-over Menu button and Quit.</summary>
        [Fact]
        public void MenuPlaysTogglesCreditsGoesBackAndQuits()
        {
            Assert.Contains("CreditsText", Play("click Credits"));
            Assert.DoesNotContain("CreditsText", Program.Do("click Credits"));
            Assert.Contains("Story1", Program.Do("click Play"));
            Manager.gameoverPanel.SetActive(true);
            Assert.Contains("[Play]", Program.Do("click Menu"));
            StringWriter output = new StringWriter();
            Program.Run(new StringReader("click Quit\nclick Play\n"), output);
            Assert.DoesNotContain("Story1", output.ToString());
        }

        /// <summary>Job 2: day 1, no money, the first story, the frozen timer, the tutorial person and the jokers.</summary>
        [Fact]
        public void NewGameStartsOnDayOneWithTheTutorialPerson()
        {
            string screen = Play("click Play", "wait 2");
            Assert.Contains("Time: 01:00\nMoney: 0$\nDay: 1\nStory1: Day 1.", screen);
            Assert.Equal(4, Manager.jokerList.Length);
            Assert.Equal(4, OnScreen<JokerSetter>().Count);
            Assert.DoesNotContain("Mark", screen);
            screen = Program.Do("click Start");
            Assert.Contains("Time: 01:00", screen);
            Assert.Contains("Name: Brother Tom\nDialog: Use a weapon on me, then press Next.", screen);
            Assert.Contains(", Tutorial,", screen);
        }

        /// <summary>Job 3: a wrong type or an early Next keeps the tutorial; the right type passes it.</summary>
        [Fact]
        public void TutorialPassesOnlyOnTheNeededTypeThenNextKeepsWorking()
        {
            Assert.Contains("[Next, disabled]", Play("click Play", "click Start", "click Oil", "click Tutorial", "click Next"));
            Manager.NextBody();
            Assert.True(Manager.currentBody.GetComponent<BodySettings>().tutorialMan);
            Program.Do("click Sickle");
            Assert.Contains("[Next]", Program.Do("click Tutorial"));
            string screen = Program.Do("click Next");
            Assert.Contains("Time: 00:59\nMoney: 10$", screen);
            Assert.DoesNotContain("Tutorial", screen);
            GameObject first = Manager.currentBody;
            Program.Do("click Next");
            Assert.NotSame(first, Manager.currentBody);
        }

        /// <summary>Job 4: each kind of item shows the icon of its slot where the pointer is.</summary>
        [Fact]
        public void PickedItemShowsItsSlotIconAtThePointer()
        {
            Assert.Contains("AxeIcon at 120,20", Play("click Play", "click Start", "click Axe"));
            string screen = Program.Do("click Salt");
            Assert.Contains("SaltIcon at 240,20", screen);
            Assert.DoesNotContain("AxeIcon", screen);
            Assert.Contains("CandleIcon at 440,20", Program.Do("click Candle"));
        }

        /// <summary>Job 5: actions on zones and pots, slips and blood.</summary>
        [Fact]
        public void ZonesRecordActionsPotsTakeTheirTypeAndWeaponsBleed()
        {
            Play(tutorial);
            ZoneInteractionManager pot = OnScreen<ZoneInteractionManager>().First(zone => zone.isPot);
            ZoneInteractionManager cut = OnScreen<ZoneInteractionManager>().First(zone => zone.typeNeeded == GameManager.ObjectType.Weapon);
            Program.Do("click Dagger");
            Program.Do("click Pot");
            Assert.Equal(GameManager.ObjectType.Weapon, GameManager.currentType);
            Use(pot, 0);
            Assert.Equal(GameManager.ObjectType.None, GameManager.currentType);
            Program.Do("click Club");
            Assert.DoesNotContain("Blood", Program.Do("click " + cut.gameObject.name));
            Assert.Contains("Blood at", Use(cut, 0));
            Program.Do("slip " + cut.gameObject.name);
            Assert.Equal(new[] { true, false, true, false }, GameManager.actions);
        }

        /// <summary>Job 6: pay, jokers, money to exactly zero, then below it into game over.</summary>
        [Fact]
        public void JudgingPaysUsesJokersTakesMoneyAndEndsTheGame()
        {
            Play(tutorial);
            Serve(true);
            string screen = Program.Do("click Next");
            Assert.Contains("Money: 20$", screen);
            NameList names = Object.FindObjectOfType<NameList>();
            string name = GameObject.FindGameObjectWithTag("nameText").GetComponent<Text>().text;
            Assert.Contains(name, Manager.currentBody.name == "Chicken" ? names.chickenNames : names.goatNames);
            Transform hair = Manager.currentBody.transform.GetChild(0);
            Assert.Contains(hair.GetComponent<Image>().sprite, hair.GetComponent<HairSetter>().hairList);
            for (int i = 0; i < 4; i++) screen = Program.Do("click Next");
            Assert.Contains("Mark1, Mark2, Mark3, Mark4", screen);
            Assert.Contains("Money: 20$", screen);
            Program.Do("click Next");
            screen = Program.Do("click Next");
            Assert.Contains("Money: 0$", screen);
            Assert.DoesNotContain("GameOverPanel", screen);
            Assert.Contains("GameOverPanel", Program.Do("click Next"));
            Assert.False(GameManager.timerLaunched);
        }

        /// <summary>A wrong action, and one action too many, each cost a joker.</summary>
        [Fact]
        public void JudgingCountsWrongAndExtraActionsAsMistakes()
        {
            Play(tutorial);
            Serve(false);
            Program.Do("click Next");
            Assert.Equal(3, GameManager.dailyJoker);
            Serve(true);
            Use(OnScreen<ZoneInteractionManager>()[0], 0);
            Program.Do("click Next");
            Assert.Equal(2, GameManager.dailyJoker);
            Assert.Equal(10, GameManager.currentMoney);
        }

        /// <summary>Job 7: the day ends, the story moves on or stays on its last text, and Start runs the timer.</summary>
        [Fact]
        public void DayEndsWhenTheTimerRunsOutAndStartsAgainOnStart()
        {
            Play(tutorial);
            Program.Do("click Next");
            Program.Do("click Dagger");
            string screen = Program.Do("wait 60");
            Assert.Contains("Time: 01:00\nMoney: 10$\nDay: 2\nStory2: Day 2.", screen);
            Assert.Equal("Shown: StoryPanel, [Start]", screen.Split('\n')[4]);
            Assert.Equal(GameManager.ObjectType.None, GameManager.currentType);
            GameManager.day = 3;
            Assert.Contains("Story3", Program.Do("wait 0"));
            GameManager.day = 4;
            Assert.Contains("LastStory: The rites", Program.Do("wait 0"));
            GameManager.day = 2;
            Assert.Contains("Time: 00:59", Program.Do("click Start"));
            GameManager.generalTimer = 125.8f;
            Assert.Contains("Time: 02:05", Program.Do("wait 0"));
        }

        /// <summary>The daily jokers: one fewer each day after day 6, within 0 to 4.</summary>
        [Theory]
        [InlineData(6, 4, 3)]
        [InlineData(10, 4, 0)]
        [InlineData(1, 9, 4)]
        public void NewDayJokersDropAfterDaySixWithinZeroToFour(int day, int initialJoker, int jokers)
        {
            Play("click Play");
            GameManager.day = day;
            Manager.initialJoker = initialJoker;
            Manager.NewDay();
            Assert.Equal(jokers, GameManager.dailyJoker);
        }

        /// <summary>Job 8: the persons that can come by day, and after Steve.</summary>
        [Fact]
        public void PersonsGrowWithTheDayAndSteveComesOnlyOnce()
        {
            Play(tutorial);
            string[] bodies = Manager.bodies.Select(body => body.name).ToArray();
            Assert.Equal(bodies.Take(2), Draws(1));
            Assert.Equal(bodies.Take(6), Draws(3));
            Assert.Equal(bodies.Take(6), Draws(7));
            Assert.Contains("Steve", Draws(5));
            Assert.Equal(bodies.Take(5), Draws(7));
        }
    }
}
