/*
 * Drives Game1 through TestGame the way a player would: it clicks buttons by the names of Game1's
 * private fields, runs frames or 600 ms Updates, and then reads back private fields, the mode name
 * and the HighScore.dat save. StartPlaying, Throw and Score chain together into turns. Throw
 * overwrites the random faces in the game's own dice list, so the points that follow are known in
 * advance. FillAllButChance sets a sheet so that one more box ends that player's game.
 * Player.gameType is static and shared, and the tests run one at a time, so each test sets the
 * game type it needs through the type buttons.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace YatzyXNA.Tests
{
    /// <summary>One test for each feature of the game, through Game1 as the program runs it.</summary>
    public class GameFeatureTests
    {
        /// <summary>
        /// The fifteen boxes a player fills on the Classic sheet. The sum, bonus and score totals
        /// are not among them, so any check over this list leaves the totals out. Fifteen boxes
        /// also matches the fifteen rounds a Classic player starts with.
        /// </summary>
        static readonly string[] ClassicBoxes = { "ones", "twos", "threes", "fours", "fives", "sixes", "pair", "twopair", "3ofakind", "4ofakind", "smallstraight", "largestraight", "cabin", "chance", "yatzy" };

        /// <summary>From the menu: Play, the game type, the players ("com:" for a computer), Start.</summary>
        static TestGame StartPlaying(string typeButton, params string[] names)
        {
            TestGame game = TestGame.StartAtMenu();
            // buttonDictMeny holds the main menu buttons and buttonDictMenu holds the bar buttons;
            // these are two different dictionaries.
            game.Click(game.Get<Dictionary<string, Button>>("buttonDictMeny")["play"]);
            game.Click(typeButton);
            foreach (string name in names)
            {
                // The add buttons read the name from playerName. The "com:" prefix only picks
                // which button is clicked and is never part of the name.
                game.Set("playerName", name.Replace("com:", ""));
                game.Click(name.StartsWith("com:") ? "ButtonAddComputer" : "ButtonaddPlayer");
            }
            game.Click("ButtonPlayerStart");
            game.Step(); // the fade into the game
            return game;
        }

        /// <summary>
        /// Returns the list the field holds at the moment of the call. That is why the end-of-game
        /// test fetches the list again after Play again.
        /// </summary>
        static List<Player> Players(TestGame game) { return game.Get<List<Player>>("player"); }

        static void Throw(TestGame game, params int[] dice)
        {
            // The click uses one throw. The Step after it gives the game a further 600 ms Update
            // before the faces are overwritten.
            game.Click("buttonTrow");
            game.Step();
            List<int> tarningar = game.Get<List<int>>("tarningar");
            // Only the first dice.Length faces are replaced, and with no faces given the random
            // throw stays. The list is the game's own, so the next Score reads these values: after
            // Throw(game, 6, 6, 6, 2, 2), sixes scores 18.
            for (int i = 0; i < dice.Length; i++) tarningar[i] = dice[i];
        }

        static void Score(TestGame game, int player, string box)
        {
            // buttonListPoint has one dictionary of box buttons per player, in the same order as
            // the player list.
            game.Click(game.Get<List<Dictionary<string, Button>>>("buttonListPoint")[player][box]);
        }

        /// <summary>Every Classic box but chance set to value, one round left.</summary>
        static void FillAllButChance(Player player, int value)
        {
            // Writes straight into pointDict and skips the click path, so no turn, throw or round
            // changes. With value 10, the fourteen boxes hold 140 and the upper six hold 60, which
            // is below the 63 needed for the bonus.
            foreach (string box in ClassicBoxes.Where(b => b != "chance")) player.gamePlan.pointDict[box] = value;
            // With one round left, the next box this player scores is the last one on their sheet.
            player.RoundsSet = 1;
        }

        [Fact]
        public void Start_OpensTheWindowOnTheTrialScreenWithSevenTries()
        {
            using TestGame game = TestGame.Start();
            // The window is expected to be 800 by 600. RuleHelp relies on this width when it
            // indexes screen pixels as y * 800 + x.
            Assert.Equal(800, game.GraphicsDevice.Viewport.Width);
            Assert.Equal(600, game.GraphicsDevice.Viewport.Height);
            // "registered" is the mode name of the trial screen, and regTriesLeft is the text
            // shown there.
            Assert.Equal("registered", game.Mode);
            Assert.Equal("7", game.Get<string>("regTriesLeft"));
        }

        [Fact]
        public void Trial_EachStartUsesATry_AndMaybeLaterLeadsToTheMenu()
        {
            string folder = TestGame.NewFolder();
            // reg.time in the save holds the number of tries left. The first start writes 7, and
            // each later start in the same folder lowers it by one.
            using (TestGame first = TestGame.Start(folder)) Assert.Equal(7, TestGame.Save().reg.time);
            using TestGame second = TestGame.Start(folder);
            Assert.Equal("6", second.Get<string>("regTriesLeft"));
            Assert.Equal(6, TestGame.Save().reg.time);
            second.Click("buttonMaybeLater");
            Assert.Equal("meny", second.Mode);
        }

        [Fact]
        public void Trial_BelowTwoTriesHasExpired_AndMaybeLaterIsGone()
        {
            string folder = TestGame.NewFolder();
            // Lowers the tries to 2 while the first game is open. The next start then shows 1 and
            // is still not expired, and the start after that is expired.
            using (TestGame.Start(folder)) TestGame.Save(save => save.reg.time = 2);
            using (TestGame last = TestGame.Start(folder))
            {
                Assert.Equal("1", last.Get<string>("regTriesLeft"));
                Assert.False(last.Get<bool>("IsExpired"));
            }
            using TestGame expired = TestGame.Start(folder);
            Assert.True(expired.Get<bool>("IsExpired"));
            expired.Click("buttonMaybeLater");
            // Once expired, Maybe Later no longer leaves the trial screen.
            Assert.Equal("registered", expired.Mode);
            // nor does the menu bar, which the trial screen does not show, lead past it
            Microsoft.Xna.Framework.Input.Mouse.SetPosition(40, 12);
            expired.RunOneFrame();
            expired.RunOneFrame();
            Assert.False(expired.Get<Dictionary<string, Button>>("buttonDictMenu")["Menu"].Hovering);
        }

        [Fact]
        public void BuyNow_OpensThePurchasePage_AndTheGameStaysUnpaid()
        {
            using TestGame game = TestGame.Start();
            game.Click("buttonBuyNow");
            game.RunOneFrame();
            // Buying neither registers the game nor uses up a try, so reg.time stays at 7.
            Assert.Equal("registered", game.Mode);
            Assert.False(game.Get<bool>("registered"));
            Assert.False(TestGame.Save().reg.Activated);
            Assert.Equal(7, TestGame.Save().reg.time);
        }

        [Fact]
        public void Register_RefusesEverySerial_AndCancelClosesTheWindow()
        {
            using TestGame game = TestGame.Start();
            game.Click("buttonAlreadyPaid");
            // The register window opens under the same mnuAbout flag that the bar's About button
            // sets at the end of this test.
            Assert.True(game.Get<bool>("mnuAbout"));
            foreach (string serial in new[] { "ABCD-1234-EFGH", "A" })
            {
                // Clearing the message before each try makes sure the assertion sees the text set
                // by this click and not the one left from the previous serial.
                game.Set("message", "");
                // Both a serial in the dashed form and a single character are refused, and neither
                // registers the game.
                game.Set("regCode", serial);
                game.Click("ButtonRegister");
                Assert.Equal("Incorrect serial!", game.Get<string>("message"));
            }
            Assert.False(game.Get<bool>("registered"));
            Assert.False(TestGame.Save().reg.Activated);
            Assert.Equal(7, TestGame.Save().reg.time);

            game.Click("ButtonSettingCancel");
            Assert.False(game.Get<bool>("mnuAbout"));
            Assert.Equal("registered", game.Mode);

            game.Click("buttonMaybeLater");
            game.Click(game.Get<Dictionary<string, Button>>("buttonDictMenu")["About"]);
            Assert.True(game.Get<bool>("mnuAbout"));
        }

        [Fact]
        public void MainMenu_PlayHighScoreAndExit()
        {
            using TestGame game = TestGame.StartAtMenu();
            Dictionary<string, Button> menu = game.Get<Dictionary<string, Button>>("buttonDictMeny");
            // The bar's Menu button is used between choices to get back to the main menu, because
            // Play and High Score each leave it.
            Button toMenu = game.Get<Dictionary<string, Button>>("buttonDictMenu")["Menu"];
            game.Click(menu["play"]);
            Assert.Equal("Type", game.Mode);
            game.Click(toMenu);
            game.Click(menu["score"]);
            Assert.Equal("HighScore", game.Mode);
            game.Click(toMenu);
            bool exiting = false;
            // Game.Exiting is raised when the game exits, so the flag shows that the exit button
            // ended the game.
            game.Exiting += (sender, args) => exiting = true;
            game.Click(menu["exit"]);
            Assert.True(exiting);
        }

        [Fact]
        public void GameType_ClassicHasFiveDice_MaxiSix()
        {
            using TestGame game = TestGame.StartAtMenu();
            Button play = game.Get<Dictionary<string, Button>>("buttonDictMeny")["play"];
            game.Click(play);
            game.Click("ButtonTypeYatzy");
            Assert.Equal("Spelare", game.Mode);
            // Player.gameType is a static field, so choosing the type here changes it for every
            // Player.
            Assert.Equal(GameType.Yatzy, Player.gameType);
            Assert.Equal(5, game.Get<List<int>>("tarningar").Count);
            Assert.Equal(5, game.Get<Dictionary<string, Button>>("buttonDictDice").Count);

            game.Click(game.Get<Dictionary<string, Button>>("buttonDictMenu")["Menu"]);
            game.Click(play);
            game.Click("ButtonTypePointYatzy");
            Assert.Equal(GameType.PointYatzy, Player.gameType);
            // Maxi has six dice, so the dice list and the dice buttons are built again with six
            // entries when the type changes.
            Assert.Equal(6, game.Get<List<int>>("tarningar").Count);
            Assert.Equal(6, game.Get<Dictionary<string, Button>>("buttonDictDice").Count);
        }

        [Fact]
        public void Players_AddRemoveUpToFive_AndStart()
        {
            using TestGame game = TestGame.StartAtMenu();
            game.Click(game.Get<Dictionary<string, Button>>("buttonDictMeny")["play"]);
            game.Click("ButtonTypeYatzy");
            List<Player> players = Players(game);

            game.Set("playerName", "Anna");
            game.Click("ButtonaddPlayer");
            // Adding a player clears playerName, so this second click finds an empty name and adds
            // nobody.
            game.Click("ButtonaddPlayer"); // an empty name adds nobody
            Assert.Equal(new[] { "Anna" }, players.Select(p => p.name));
            Assert.Equal("", game.Get<string>("playerName"));

            game.Set("playerName", "Bot");
            game.Click("ButtonAddComputer");
            Assert.IsType<Computer>(players[1]);

            // Five players is the limit: C, D and E fill the list up to five, and F is refused.
            foreach (string name in new[] { "C", "D", "E", "F" })
            {
                game.Set("playerName", name);
                game.Click("ButtonaddPlayer");
            }
            Assert.Equal(new[] { "Anna", "Bot", "C", "D", "E" }, players.Select(p => p.name));

            // Remove takes the last player off the list, here E.
            game.Click("ButtonPlayerRemove");
            Assert.Equal(new[] { "Anna", "Bot", "C", "D" }, players.Select(p => p.name));

            game.Click("ButtonPlayerStart");
            Assert.Equal("game", game.Mode);
            Assert.Equal(4, game.Get<List<Dictionary<string, Button>>>("buttonListPoint").Count);
            // Every player begins with three throws, and each Throw lowers that count by one.
            Assert.All(players, p => Assert.Equal(3, p.countThrow));
        }

        [Fact]
        public void Turn_ThrowHoldScoreAndPassOn()
        {
            using TestGame game = StartPlaying("ButtonTypeYatzy", "Anna", "Bo");
            List<Player> players = Players(game);
            List<int> dice = game.Get<List<int>>("tarningar");
            bool[] hold = game.Get<bool[]>("hold");

            Throw(game);
            Assert.All(dice, d => Assert.InRange(d, 1, 6));
            Assert.Equal(2, players[0].countThrow);

            // Clicking a die holds it. The two throws that follow leave the held face as it was.
            game.Click(game.Get<Dictionary<string, Button>>("buttonDictDice")["die1"]);
            Assert.True(hold[0]);
            int held = dice[0];
            Throw(game);
            Throw(game);
            Assert.Equal(held, dice[0]);
            Assert.Equal(0, players[0].countThrow);
            // A fourth click with no throws left does nothing, so updateDice stays false.
            game.Click("buttonTrow"); // no throws left
            Assert.False(game.Get<bool>("updateDice"));

            // Sets the faces by hand because no throw is left to make them. Cabin then scores 3 +
            // 3 + 3 + 5 + 5 = 19.
            dice[0] = 3; dice[1] = 3; dice[2] = 3; dice[3] = 5; dice[4] = 5;
            Score(game, 0, "cabin");
            Assert.Equal(19, players[0].gamePlan.Kak);
            // Scoring a box uses one of the fifteen rounds, gives the player three throws again,
            // clears every hold and passes the turn on.
            Assert.Equal(14, players[0].RoundsSet);
            Assert.Equal(3, players[0].countThrow);
            Assert.All(hold, h => Assert.False(h));
            Assert.Equal(1, game.Get<int>("playerTurn"));

            // A box cannot be scored before the player has thrown in this turn. The value -1 marks
            // a box that is still empty.
            Score(game, 1, "chance"); // not before a throw
            Assert.Equal(-1, players[1].gamePlan.Chans);

            Throw(game, 6, 6, 6, 2, 2);
            Score(game, 1, "sixes");
            Assert.Equal(18, players[1].gamePlan.Sexor);
            // Only sixes is filled in the upper part, so the sum is 18. The bonus stays -1 because
            // the other upper boxes are still open, and the score is 18.
            Assert.Equal(18, players[1].gamePlan.pointDict["sum"]);
            Assert.Equal(-1, players[1].gamePlan.pointDict["bonus"]);
            Assert.Equal(18, players[1].gamePlan.pointDict["score"]);
            Assert.Equal(0, game.Get<int>("playerTurn"));
        }

        [Fact]
        public void Computer_PlaysAWholeGameByItself()
        {
            using TestGame game = StartPlaying("ButtonTypeYatzy", "com:Bot");
            // Each Step is one 600 ms Update, which lets the computer take its turns. The bound of
            // 2000 steps stops the loop if the game never ends.
            for (int step = 0; step < 2000 && game.Mode == "game"; step++) game.Step();
            Assert.Equal("End", game.Mode);
            Player bot = Players(game)[0];
            Assert.True(bot.finish);
            Assert.All(ClassicBoxes, box => Assert.NotEqual(-1, bot.gamePlan.pointDict[box]));
        }

        [Fact]
        public void RuleHelp_HoveringARowLabelShowsItsRule()
        {
            using TestGame game = StartPlaying("ButtonTypeYatzy", "Anna");
            Dictionary<string, Button> help = game.Get<Dictionary<string, Button>>("buttonDictInfo");
            // Sixteen help buttons: one for each of the fifteen boxes plus one for the bonus row.
            Assert.Equal(ClassicBoxes.Length + 1, help.Count); // and the bonus
            // Each help label lies on the same row as its box's point button.
            Assert.Equal(game.Get<List<Dictionary<string, Button>>>("buttonListPoint")[0]["yatzy"].rec.Y, help["yatzy"].rec.Y);

            game.Capture = true;
            game.RunOneFrame();
            // The frame captured before hovering; only pixels that change because of the hover are
            // counted.
            Color[] before = game.Screen;
            game.Hover(help["yatzy"], 550, 100);
            int shown = 0;
            // Counts pixels in the area x 550 to 799, y 100 to 219 whose red channel rose above
            // 200 after the hover. More than 50 such pixels shows that text was drawn there.
            for (int y = 100; y < 220; y++)
                for (int x = 550; x < 800; x++)
                    if (game.Screen[y * 800 + x].R > 200 && before[y * 800 + x].R <= 200) shown++;
            Assert.True(shown > 50, "no rule text drawn");
        }

        [Fact]
        public void GameEnd_RanksThePlayers_PlayAgainAndToMenu()
        {
            using TestGame game = StartPlaying("ButtonTypeYatzy", "Anna", "Bo");
            List<Player> players = Players(game);
            // The same ending is played twice, the second time after Play again, to show that the
            // new game ranks its players the same way.
            for (int round = 0; round < 2; round++)
            {
                FillAllButChance(players[0], 5);
                FillAllButChance(players[1], 10);
                Throw(game, 1, 1, 1, 1, 2);
                // Both players score chance with 1, 1, 1, 1, 2, which is 6. Their upper sums of 30
                // and 60 both stay below 63, so Anna ends on 70 + 6 = 76 and Bo on 140 + 6 = 146,
                // which puts Bo first.
                Score(game, 0, "chance");
                Throw(game, 1, 1, 1, 1, 2);
                Score(game, 1, "chance");
                Assert.Equal("End", game.Mode);
                Assert.Equal(new[] { "Bo", "Anna" }, game.Get<List<Player>>("bestPlayer").Select(p => p.name));
                if (round == 1) break;

                game.Click("ButtonPlayAgain");
                Assert.Equal("game", game.Mode);
                // Play again keeps the same players in the same order, but every box is empty
                // again and fifteen rounds are back.
                Assert.Equal(new[] { "Anna", "Bo" }, Players(game).Select(p => p.name));
                Assert.All(ClassicBoxes, box => Assert.Equal(-1, Players(game)[0].gamePlan.pointDict[box]));
                Assert.Equal(15, Players(game)[0].RoundsSet);
                players = Players(game);
            }
            game.Click("ButtonMenu");
            Assert.Equal("meny", game.Mode);
            // Going back to the main menu from the end screen empties the player list.
            Assert.Empty(Players(game));
        }

        [Fact]
        public void HighScores_KeepTheTenBestHumansOfTheVariant()
        {
            using TestGame game = StartPlaying("ButtonTypeYatzy", "Anna", "com:Bot");
            // Adds ten old Classic scores. Each one has only chance set, to 10 through 100, so its
            // score equals its chance value.
            TestGame.Save(save =>
            {
                for (int i = 1; i <= 10; i++)
                {
                    Player old = new Player("Old" + i);
                    old.gamePlan.Chans = 10 * i;
                    save.Yatzy.Add(old);
                }
            });
            List<Player> players = Players(game);
            FillAllButChance(players[0], 10);
            FillAllButChance(players[1], 20);
            // Anna's chance is 30, which on top of 140 gives 170. The loop below then lets the
            // computer finish its own last round.
            Throw(game, 6, 6, 6, 6, 6);
            Score(game, 0, "chance");
            for (int step = 0; step < 200 && game.Mode == "game"; step++) game.Step();
            Assert.Equal("End", game.Mode);

            Higscore_reg saved = TestGame.Save();
            Assert.Equal(10, saved.Yatzy.Count);
            Assert.Equal("Anna", saved.Yatzy[0].name);
            Assert.Equal(170, saved.Yatzy[0].GetScore());
            // Anna's 170 comes in at the top and the lowest old score, Old1 with 10, drops out to
            // keep the list at ten. The computer's game is not saved even though its score is
            // higher.
            Assert.DoesNotContain(saved.Yatzy, p => p.name == "Bot" || p.name == "Old1");
            Assert.Equal(saved.Yatzy.Select(p => p.GetScore()).OrderByDescending(s => s), saved.Yatzy.Select(p => p.GetScore()));
            // Only a Classic game was played, so the Maxi list stays empty.
            Assert.Empty(saved.MaxiYatzy);

            game.Click("ButtonMenu");
            game.Click(game.Get<Dictionary<string, Button>>("buttonDictMeny")["score"]);
            game.Step();
            // The extra frame draws the high score screen with both lists.
            game.RunOneFrame(); // both lists drawn
            Assert.Equal("HighScore", game.Mode);

            // A score file that can no longer be read is left as it is, not wiped, and play goes on.
            game.Dispose();
            using TestGame next = StartPlaying("ButtonTypeYatzy", "Eva");
            // Replaces the score file with text that cannot be read as a save.
            File.WriteAllText("HighScore.dat", "not a score file");
            Throw(next, 6, 6, 6, 6, 6);
            Score(next, 0, "yatzy");
            Assert.Equal(50, Players(next)[0].gamePlan.Yatzy);
            // Scoring still works, and afterwards the unreadable file still holds exactly the same
            // text.
            Assert.Equal("not a score file", File.ReadAllText("HighScore.dat"));
        }

        [Fact]
        public void Settings_OkSavesTheVolumes_CancelGoesBack_NextStartLoadsThem()
        {
            string folder = TestGame.NewFolder();
            using (TestGame game = TestGame.StartAtMenu(folder))
            {
                Button settings = game.Get<Dictionary<string, Button>>("buttonDictMenu")["Settings"];
                Scrollbar music = game.Get<Scrollbar>("sbMusicVolume");
                game.Click(settings);
                // The volume values run from 0 to 100. After one frame, 29 shows up as a music
                // volume of 0.29.
                music.value = 29;
                game.Get<Scrollbar>("sbGameVolume").value = 57;
                game.RunOneFrame();
                Assert.Equal(0.29f, MediaPlayer.Volume, 3);
                game.Click("ButtonSettingOK");
                Assert.False(game.Get<bool>("Settings"));
                // OK writes settings.ini into the working folder, which is the file the next start
                // reads.
                Assert.True(File.Exists(Path.Combine(folder, "settings.ini")));

                game.Click(settings);
                music.value = 5;
                game.RunOneFrame();
                game.Click("ButtonSettingCancel");
                Assert.False(game.Get<bool>("Settings"));
                // Cancel brings back 29 rather than the 5 set in the meantime, both on the
                // scrollbar and in the music volume.
                Assert.Equal(29, music.value);
                Assert.Equal(0.29f, MediaPlayer.Volume, 3);
            }
            using TestGame next = TestGame.Start(folder);
            Assert.Equal(29, next.Get<Scrollbar>("sbMusicVolume").value);
            Assert.Equal(57, next.Get<Scrollbar>("sbGameVolume").value);
            Assert.Equal(0.29f, MediaPlayer.Volume, 3);
            Assert.Equal(0.57f, Controller.volumeClick, 3);
            // The game volume of 57 is used for both the click sound and the hover sound, as 0.57.
            Assert.Equal(0.57f, Controller.volumeHovering, 3);
        }

        [Fact]
        public void Menu_GoesBackToTheMainMenu_AndClearsTheGame()
        {
            using TestGame game = StartPlaying("ButtonTypeYatzy", "Anna");
            // One throw is made first, so there is game state to clear when the Menu button is
            // clicked.
            Throw(game);
            game.Click(game.Get<Dictionary<string, Button>>("buttonDictMenu")["Menu"]);
            Assert.Equal("meny", game.Mode);
            Assert.Empty(Players(game));
            Assert.Empty(game.Get<List<int>>("tarningar"));
            Assert.Empty(game.Get<List<Dictionary<string, Button>>>("buttonListPoint"));
            // Leaving a game through Menu clears the players, the dice, the point buttons and the
            // help buttons.
            Assert.Empty(game.Get<Dictionary<string, Button>>("buttonDictInfo"));
        }

        [Fact]
        public void Sound_HoverAndClick_MusicLoopsAndIsMutedWhileInactive()
        {
            using TestGame game = TestGame.StartAtMenu();
            Assert.Equal(MediaState.Playing, MediaPlayer.State);
            Assert.True(MediaPlayer.IsRepeating);

            Button play = game.Get<Dictionary<string, Button>>("buttonDictMeny")["play"];
            // The hover and click sound flags are private Button fields, so they are read by
            // reflection.
            FieldInfo hovered = typeof(Button).GetField("isSoundHovering", BindingFlags.NonPublic | BindingFlags.Instance);
            FieldInfo clicked = typeof(Button).GetField("isSoundClicking", BindingFlags.NonPublic | BindingFlags.Instance);
            game.Hover(play);
            Assert.True((bool)hovered.GetValue(play));
            game.Click(play);
            Assert.True((bool)clicked.GetValue(play));

            // Reaches the private Platform field of Game so the test can switch IsActive off and
            // on, much as when the window loses and regains focus.
            object platform = typeof(Game).GetField("Platform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game);
            PropertyInfo active = platform.GetType().GetProperty("IsActive");
            active.SetValue(platform, false);
            game.RunOneFrame();
            // One frame with the game inactive mutes the music, and one frame after it is active
            // again unmutes it.
            Assert.True(MediaPlayer.IsMuted);
            active.SetValue(platform, true);
            game.RunOneFrame();
            Assert.False(MediaPlayer.IsMuted);
        }
    }
}
