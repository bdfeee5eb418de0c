// The Menu and Game scenes, built in code as the engine's scene files would hold them.
using System.Collections.Generic;
using System.Linq;
using Com.LudumDare.Sacrifice;
using UnityEngine;
using UnityEngine.UI;
using static Com.LudumDare.Sacrifice.BodySettings;
using static Com.LudumDare.Sacrifice.GameManager;

namespace Example{
    // Each scene's objects, components, inspector values and button listeners
    static class Scenes
    {
        // The items in cursor slot order: weapons, balms, then parts, ids 0-3 each
        static readonly string[] items = { "Dagger", "Sickle", "Axe", "Club", "Oil", "Salt", "Honey", "Ash", "Bone", "Feather", "Candle", "Skull" };
        /// <summary>
        /// Maps an item's index in items to its type by integer division by 4, with the index
        /// modulo 4 as its id; for example Feather at index 9 gives kinds[2], Part, with id 1, and
        /// Oil at 4 gives Balm with id 0.
        /// </summary>
        static readonly ObjectType[] kinds = { ObjectType.Weapon, ObjectType.Balm, ObjectType.Part };
        /// <summary>
        /// One list of four name-only sprites, handed as the same list to every person's
        /// HairSetter.
        /// </summary>
        static readonly List<Sprite> hairs = new[] { "Bald", "Bun", "Curls", "Mohawk" }.Select(hair => new Sprite { name = hair }).ToList();

        /// <summary>Builds the scene of that name.</summary>
        public static void Build(string scene)
        {
            // Called by Engine.Frame after the old scene's root objects are destroyed; any name
            // other than these two builds nothing.
            if (scene == "Menu") Menu();
            if (scene == "Game") Game();
        }

        // Play, Credits with its panel, and Quit
        static void Menu()
        {
            GameObject menu = Make("Menu", null);
            MenuManager manager = menu.AddComponent<MenuManager>();
            ToggleActivator toggle = menu.AddComponent<ToggleActivator>();
            // The credits panel starts inactive, so its text is neither listed by Screen nor
            // clickable until the Credits button toggles it.
            GameObject credits = Show(Make("CreditsPanel", null, false));
            Write(Make("CreditsText", credits), "A small game made in a weekend.");
            Press(Make("Play", null), manager.LaunchGame);
            Press(Make("Credits", null), () => toggle.ToggleActivation(credits));
            Press(Make("Quit", null), manager.Quit);
        }

        // The ritual room: lists, desk, jokers, cursor, panels, items and the persons
        static void Game()
        {
            GameManager manager = Make("GameManager", null).AddComponent<GameManager>();
            NameList names = Make("Names", null).AddComponent<NameList>();
            names.chickenNames = new List<string> { "Henrietta", "Pecky" };
            names.goatNames = new List<string> { "Billy", "Nanny" };
            names.manNames = new List<string> { "Bob", "Gus" };
            names.womanNames = new List<string> { "Agnes", "Maud" };
            names.tutorialName = "Brother Tom";
            DialogList dialogs = Make("Dialogs", null).AddComponent<DialogList>();
            dialogs.chickenDialogs = new List<string> { "Cluck?", "Cluck cluck!" };
            dialogs.goatDialogs = new List<string> { "Meeh.", "Mee-eh?" };
            dialogs.virginDialogs = new List<string> { "I was never kissed.", "Be gentle, please." };
            dialogs.thiefDialogs = new List<string> { "I only took a loaf.", "It fell into my pocket." };
            dialogs.murderDialogs = new List<string> { "He had it coming.", "I would do it again." };
            dialogs.stevistDialogs = new List<string> { "Steve is coming.", "Praise Steve!" };
            dialogs.steveDialog = "Hi, I'm Steve.";
            dialogs.tutorialDialog = "Use a weapon on me, then press Next.";

            // The desk, the joker slots with their marks, and the cursor over an icon for each item
            GameObject desk = Make("Desk", null);
            // One text object per WhichText value, named after the value and starting empty, so
            // Screen prints each as "Name: text" in enum order.
            foreach (DeskTextSetter.WhichText which in System.Enum.GetValues<DeskTextSetter.WhichText>())
            {
                Write(Make(which.ToString(), desk), "").gameObject.AddComponent<DeskTextSetter>().value = which;
            }
            // Joker slots take ids 1 to 4; each mark is tagged "joker" and shows an image.
            for (int id = 1; id <= 4; id++)
            {
                JokerSetter slot = Make("Joker" + id, null).AddComponent<JokerSetter>();
                slot.isJokerParent = true;
                slot.jokerID = id;
                Show(Make("Mark" + id, slot.gameObject, true, "joker"));
            }
            GameObject cursor = Make("Cursor", null);
            cursor.AddComponent<CursorFollower>();
            // The cursors array follows items order, so slot i is the icon of item i; for example
            // Salt is slot 5. Every icon starts inactive.
            cursor.AddComponent<CursorSelector>().cursors = items.Select(item => Show(Make(item + "Icon", cursor, false))).ToArray();

            // The story panel, shown first, with a text for each day and its Start button
            GameObject story = Show(Make("StoryPanel", null));
            GameObject game = Show(Make("GamePanel", null, false));
            GameObject over = Show(Make("GameOverPanel", null, false));
            story.AddComponent<StoryPanelList>().storyTexts = new[]
            {
                "Day 1. You are the cult's new priest. Brother Tom shows you the rites.",
                "Day 2. The faithful bring more offerings.",
                "Day 3. Whispers speak of a man named Steve.",
            }.Select((text, day) => Write(Make("Story" + (day + 1), story), text).gameObject).ToArray();
            Write(Make("LastStory", story, true, "lastStoryText"), "The rites go on, day after day.");
            // Delegate.Combine runs the listeners in this order: hide the story panel, show the
            // game panel, then start the timer.
            Press(Make("Start", story), () => story.SetActive(false), () => game.SetActive(true), manager.TimerLauncher);
            // This Menu button sits under the inactive game-over panel and carries its own
            // MenuManager, so it only appears once that panel is shown.
            GameObject back = Make("Menu", over);
            Press(back, back.AddComponent<MenuManager>().BackToMenu);

            // The game panel: the person's name and line, where persons come, the items and Next
            Write(Make("Name", game, true, "nameText"), "");
            Write(Make("Dialog", game, true, "dialogText"), "");
            GameObject spawn = Make("Spawn", game);
            for (int i = 0; i < items.Length; i++)
            {
                ObjectTaker item = Make(items[i], game).AddComponent<ObjectTaker>();
                item.myType = kinds[i / 4];
                item.id = i % 4;
                // Local to the game panel, which is a root at the origin, so world positions are
                // the same; for example Axe at index 2 sits at 120,20, which Press copies into the
                // pointer position.
                item.transform.localPosition = new Vector3(40 * (i + 1), 20, 0);
            }
            GameObject next = Make("Next", game);
            next.AddComponent<NextTutorialDisabler>();
            Press(next, manager.NextBody);

            // The persons as prefabs under an inactive holder, in the order NewBody draws them, Steve last
            GameObject prefabs = Make("Prefabs", null, false);
            manager.bloodImpact = Show(Make("Blood", prefabs));
            // The tutorial person is built with no zone list, so its actionNeeded is 0; its single
            // weapon zone sits on the body object itself, which makes "click Tutorial" hit it.
            manager.tutoMan = Person(prefabs, "Tutorial", NameType.Tutorial, DialogType.Tutorial);
            manager.tutoMan.GetComponent<BodySettings>().tutorialMan = true;
            ZoneInteractionManager tutorial = manager.tutoMan.AddComponent<ZoneInteractionManager>();
            tutorial.isTutorial = true;
            tutorial.typeNeeded = ObjectType.Weapon;
            // Each pair is a zone name and an index in items; for example ("Pot", 9) asks for a
            // Part with id 1 and ("Throat", 1) for a Weapon with id 1.
            manager.bodies = new[]
            {
                Person(prefabs, "Chicken", NameType.Chicken, DialogType.Chicken, ("Neck", 0), ("Pot", 9)),
                Person(prefabs, "Goat", NameType.Goat, DialogType.Goat, ("Horns", 5), ("Throat", 1), ("Pot", 8)),
                Person(prefabs, "Virgin", NameType.Woman, DialogType.Virgin, ("Forehead", 4), ("Pot", 10)),
                Person(prefabs, "Thief", NameType.Man, DialogType.Thief, ("Hand", 2)),
                Person(prefabs, "Murderer", NameType.Man, DialogType.Murder, ("Heart", 3), ("Pot", 11)),
                Person(prefabs, "Stevist", NameType.Man, DialogType.Stevist, ("Mouth", 6)),
                Person(prefabs, "Steve", NameType.Steve, DialogType.Steve, ("Head", 7), ("Pot", 9)),
            };
            manager.initialTimer = 60;
            manager.initialJoker = 4;
            manager.gainMoney = 10;
            manager.loseMoney = 10;
            manager.gamePanel = game;
            manager.storyPanel = story;
            manager.gameoverPanel = over;
            manager.spawnParent = spawn;
            // Starts as an empty array.
            manager.jokerList = new GameObject[0];
        }

        // A person with its settings, a random hair, and a zone for each item it needs (an index in items)
        static GameObject Person(GameObject holder, string name, NameType nameType, DialogType dialogType, params (string name, int item)[] zones)
        {
            GameObject body = Show(Make(name, holder));
            BodySettings settings = body.AddComponent<BodySettings>();
            settings.myNameType = nameType;
            settings.myDialogType = dialogType;
            // One needed action per zone; the Goat, with three zones, needs 3.
            settings.actionNeeded = zones.Length;
            // Hair is made before the zones, so it is the body's first child.
            Show(Make("Hair", body)).AddComponent<HairSetter>().hairList = hairs;
            for (int i = 0; i < zones.Length; i++)
            {
                ZoneInteractionManager zone = Make(zones[i].name, body).AddComponent<ZoneInteractionManager>();
                zone.typeNeeded = kinds[zones[i].item / 4];
                zone.idNeeded = zones[i].item % 4;
                zone.isPot = zones[i].name == "Pot";
                // Zones step 60 apart along x, relative to the body; the Goat's Throat at i = 1
                // sits at 260,300. Zones get no Image, so Screen never lists them, though Press
                // still finds them by name.
                zone.transform.localPosition = new Vector3(200 + 60 * i, 300, 0);
            }
            return body;
        }

        // A new object under parent
        static GameObject Make(string name, GameObject parent, bool active = true, string tag = "Untagged")
        {
            // The constructor adds the object to the current scene's list; an object with a null
            // parent stays a root, which the next scene load destroys together with its children.
            GameObject go = new GameObject(name);
            go.tag = tag;
            go.SetActive(active);
            go.transform.parent = parent?.transform;
            return go;
        }

        // The object shows a picture
        static GameObject Show(GameObject go)
        {
            // The Image has no sprite, so Screen lists such an object by name and position alone
            // until a sprite is set.
            go.AddComponent<Image>();
            return go;
        }

        // The object shows a text
        static Text Write(GameObject go, string text)
        {
            Text label = go.AddComponent<Text>();
            label.text = text;
            return label;
        }

        // The object is a button with these listeners
        static void Press(GameObject go, params System.Action[] listeners)
        {
            // Combine turns the listeners into one delegate that calls them in argument order, and
            // this replaces any earlier onClick on the button.
            go.AddComponent<Button>().onClick = (System.Action)System.Delegate.Combine(listeners);
        }
    }
}
