/*
 * Runs a Yatzy and Maxi Yatzy dice game as one XNA Game, with the mode field choosing the screen:
 * the trial and registration screen, main menu, high-score table, game-type choice, player entry,
 * play, and the end screen. Each frame, Update advances the fade timer and then runs only the
 * branch for the current mode. It then handles the menu bar and the Settings and About overlays,
 * and last calls HandleMouse, which feeds the mouse to the buttons of the active screen. The dice
 * list, hold flags, per-player score-cell dictionaries and the turn index are shared fields. The
 * human path, the AI state machine and the drawing code all read and write them. Registration
 * state and both top-ten lists live together in one binary-serialized file that several methods
 * reopen; volumes persist in an INI file.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Linq;
using System.CodeDom;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using Ini; // This is the namespace that hold the IniFile class
#endregion

namespace YatzyXNA
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        // The time between the swap of color of the background
        private const int swapTime_delay = 500;
        // The time between updates from dices when it has been thrown
        private const int diceTime_delay = 500;
        // Zero used in the code instead of writing 0
        private const int Zero = 0;
        // The time between blinking of the cursor when write text
        private const int aliveTimeC = 500;
        // The amount of letters you can write in the text fields
        private const int antalTecken = 13;

        // XNA content
        GraphicsDeviceManager graphics;
        /// <summary>
        /// Created in LoadContent. Draw opens and closes one Begin/End batch on it per frame, and
        /// the drawing helpers assume that batch is already open.
        /// </summary>
        SpriteBatch spriteBatch;
        /// <summary>
        /// Cursor wrapper passed to every mouseUpdate call; Draw paints it last so it stays on top
        /// of every screen and overlay.
        /// </summary>
        MouseHandler ourMouse;

        // Serializer
        BinaryFormatter formatter = new BinaryFormatter();
        // name of highscore file
        string fileName = "HighScore.dat";
        
        // Main menu buttons
        List<Button> buttonListMeny;
        /// <summary>
        /// Main-menu buttons keyed "play", "score" and "exit"; the switch in Update matches these
        /// exact keys, so renaming one means changing both places.
        /// </summary>
        Dictionary<string, Button> buttonDictMeny = new Dictionary<string, Button>();
        /// <summary>
        /// Throw button used by human players; during a Computer turn only its click sound is
        /// borrowed.
        /// </summary>
        Button buttonTrow;

        // Dictionarys and lists
        Dictionary<string, Button> buttonDictDice = new Dictionary<string, Button>();
        /// <summary>
        /// Score-cell buttons of one player. After addPlayersPoints it holds the last player's
        /// card, which buttonHelp reads for row positions. During play, Update reassigns it every
        /// frame to the current player's card, so HandleMouse feeds only that card.
        /// </summary>
        Dictionary<string, Button> buttonDictPoint = new Dictionary<string, Button>();
        /// <summary>
        /// Help hover zones keyed like the score rows. They are built once per game by buttonHelp
        /// and cleared on return to the menu, so a Count of 0 means not built yet.
        /// </summary>
        Dictionary<string, Button> buttonDictInfo = new Dictionary<string, Button>();
        /// <summary>
        /// One score-cell dictionary per player, indexed like the player list; scoring and
        /// DrawSpelPlanMaxiDice both index it by player number, so the two lists must have equal
        /// length during a game.
        /// </summary>
        List<Dictionary<string, Button>> buttonListPoint = new List<Dictionary<string, Button>>();
        bool Settings = false; // Is the settings window clicked
        bool mnuAbout = false; // Is the about window clicked
        Dictionary<string, Button> buttonDictMenu = new Dictionary<string,Button>(); // The menu buttons as dictionary
        bool swap = false; // When you change from one gamemode to another (weird swapUrgetime dubble fade)
        
        #region Mouse
        /// <summary>
        /// Last mouse state read by HandleMouse; the help popup is placed from it, and it is only
        /// refreshed while the window is active.
        /// </summary>
        MouseState mouseState;
        #endregion 

        #region Textuer
        /// <summary>
        /// Main-menu background, also used as the darkened trial-screen backdrop and in the first
        /// stages of the fade out of the menu.
        /// </summary>
        Texture2D texMenu;
        /// <summary>
        /// Shared board background; texGameplanYatzy or texGameplanMaxiYatzy is drawn over it
        /// according to Player.gameType.
        /// </summary>
        Texture2D texGameplan;
        Texture2D texGameplanYatzy;
        Texture2D texGameplanMaxiYatzy;
        /// <summary>
        /// Marker drawn 20 px above each held die.
        /// </summary>
        Texture2D texholdDice;
        Texture2D texSetPoint;
        /// <summary>
        /// Backdrop of the help popup; its width is also used to centre the popup text.
        /// </summary>
        Texture2D texopacityBlackWindow;
        /// <summary>
        /// Panel texture shared by the Settings and About overlays; their sliders, labels and
        /// buttons are all placed relative to this panel centred on the viewport.
        /// </summary>
        Texture2D texSettings;
        /// <summary>
        /// Game sound slider. Its value is the saved volume times 100, and ValuetoFloat converts it
        /// back for Controller's click and hover volumes.
        /// </summary>
        Scrollbar sbGameVolume;
        Scrollbar sbMusicVolume;
        /// <summary>
        /// OK and Cancel of the Settings overlay. Cancel is also the close button of the About
        /// window, so the Update blocks of both overlays clear its Clicking flag.
        /// </summary>
        ButtonText ButtonSettingOK;
        ButtonText ButtonSettingCancel;
        /// <summary>
        /// Placed at the same spot as ButtonSettingOK but shown only in the About window, and there
        /// only while the game is unregistered.
        /// </summary>
        ButtonText ButtonRegister;
        Texture2D texScrollbarS;
        Texture2D texScrollbarE;
        Texture2D texScrollbar;
        Texture2D texScrollbarM;
        #endregion
        
        #region Dice
        /// <summary>
        /// True while a throw is in progress. Every frame during it rerolls each unheld die, and it
        /// clears when diceTime runs out. Scoring and hold toggling are blocked while it is set.
        /// </summary>
        bool updateDice = false;
        /// <summary>
        /// Hold flag per die index, sized for six dice; classic Yatzy uses only the first five.
        /// Computer players receive this same array at construction, so the shared roll code
        /// honours holds that the AI sets.
        /// </summary>
        bool[] hold = new bool[6];
        /// <summary>
        /// Face values of the current dice, 1 to 6 after a roll. A value of 0 means not rolled yet,
        /// and tarningar[0] != 0 is the test used everywhere for "the dice have been thrown". It is
        /// filled with five or six zeros when the game type is chosen, and Computer players receive
        /// this same list.
        /// </summary>
        List<int> tarningar = new List<int>(6);
        /// <summary>
        /// Countdown for the screen-change fade; Draw picks one of five 100 ms stages from how far
        /// it has fallen below swapTime_delay.
        /// </summary>
        int swapTime = swapTime_delay;
        /// <summary>
        /// One countdown reused for three timings: the length of a roll, the AI's pause before each
        /// roll, and the AI's pause after its turn ends.
        /// </summary>
        int diceTime = diceTime_delay;
        #endregion

        /// <summary>
        /// Scoring rules object. point(key, dice) gives the value of a score row for the current
        /// dice; it is used both to commit a score and to preview it on hover.
        /// </summary>
        Yatzy.MaxiYatzy yatzy = new Yatzy.MaxiYatzy();
        /// <summary>
        /// Scratch value for the number being printed in a cell; each use assigns it before
        /// reading.
        /// </summary>
        int tempPoint = Zero;

        #region Fonts
        SpriteFont font;
        SpriteFont fontInfo;
        SpriteFont fontPlayer;
        #endregion

        #region Players
        /// <summary>
        /// Scratch key used only while buttonHelp adds hover zones.
        /// </summary>
        string tempname;
        /// <summary>
        /// Players in turn order, at most five because adding stops at five and Playercolor has
        /// five entries. Computer players are recognised with "is Computer" checks.
        /// </summary>
        List<Player> player = new List<Player>();
        /// <summary>
        /// Index into player and buttonListPoint for whose turn it is; it wraps back to 0 after the
        /// last player.
        /// </summary>
        int playerTurn = 0;
        #endregion
        
        #region AddPlayer
        Texture2D texSpelare;
        /// <summary>
        /// Name being typed on the player entry screen; UpdateInput edits it by reference and it is
        /// emptied after each add.
        /// </summary>
        String playerName = "";
        Texture2D textBox;
        SpriteFont fontBigText;
        SpriteFont fontBigItalicText;
        SpriteFont fontHeadLine;
        ButtonText ButtonaddPlayer;
        ButtonText ButtonAddComputer;
        ButtonText ButtonPlayerStart;
        ButtonText ButtonPlayerRemove;
        /// <summary>
        /// Semi-transparent frame used on the player entry and high-score screens; its width and
        /// height fix the layout of the buttons and names there.
        /// </summary>
        Texture2D texOpacityRam;
        #endregion
        
        #region HighScore
        ButtonText ButtonPlayAgain;
        ButtonText ButtonMenu;
        /// <summary>
        /// Final standings of the finished game, filled by Highscore in sorted order and cleared on
        /// Play Again or on return to the menu.
        /// </summary>
        List<Player> bestPlayer = new List<Player>();
        #endregion

        // possible values gamemode can have
        enum gameMode { registered, meny, HighScore, Type, Spelare, game, End };

        // This variable says wich gamemode you have
        gameMode mode = gameMode.meny;

        /// <summary>
        /// Global mouse latch, set while the left button is held. HandleMouse feeds buttons only on
        /// the first frame of a press and on frames when the button is up.
        /// </summary>
        bool clickLock = false;
        Song sound;
        SoundEffect DataTrow = null;

        // All the players colors
        Color[] Playercolor = { Color.Red, Color.Yellow, Color.Green, Color.Silver, Color.Pink };
        /// <summary>
        /// True after the current player has thrown at least once this turn. It enables hold
        /// toggling, scoring and hover previews, and it is cleared when a score is committed so the
        /// next player must throw first. Draw dims the dice while it is false.
        /// </summary>
        bool playerThrow = true;
        /// <summary>
        /// Set while a Computer has the turn, so HandleMouse stops feeding the throw button.
        /// </summary>
        bool AILock = false;

        /// <summary>
        /// Shared scratch for MeasureString results across all drawing code; each use measures
        /// before reading.
        /// </summary>
        Vector2 textSize;
        /// <summary>
        /// Keyboard snapshots of the previous and current UpdateInput call. A key counts as newly
        /// pressed when it is down now and was up before.
        /// </summary>
        KeyboardState oldKeyboardState;
        KeyboardState currentKeyboardState;
        
        ButtonText ButtonTypeYatzy;
        ButtonText ButtonTypePointYatzy;

        SpriteFont fontgameType;

        /// <summary>
        /// INI file in the working directory holding the Sound/Music and Sound/Game volumes as
        /// float strings.
        /// </summary>
        IniFile ini = new IniFile(Environment.CurrentDirectory + "\\settings.ini");

        Button buttonBuyNow;
        Button buttonAlreadyPaid;
        Button buttonMaybeLater;

        /// <summary>
        /// Set from the saved activation flag in the constructor, or by a valid code in the About
        /// window; while false the game starts on the trial screen.
        /// </summary>
        bool registered = false;
        /// <summary>
        /// Remaining trial starts as text, printed in yellow on the trial screen.
        /// </summary>
        string regTriesLeft = "0";
        /// <summary>
        /// True when the saved trial counter was below 2 at start-up. It hides Maybe Later, so the
        /// trial screen can only be left by registering.
        /// </summary>
        bool IsExpired = false;
        /// <summary>
        /// Code typed in the About window; emptied when the window is cancelled.
        /// </summary>
        string regCode = "";
        /// <summary>
        /// Status line of the About window. Draw matches the exact "Incorrect serial!" text to
        /// choose its colour and position.
        /// </summary>
        string message = "";
        /// <summary>
        /// AI phase flag: false while the AI pauses before a roll, true while its dice are rolling.
        /// </summary>
        bool AIThrowing = false;
        /// <summary>
        /// AI phase flag for the pause after the AI ends its turn; while it is set, AI() starts no
        /// new roll.
        /// </summary>
        bool wait = false;
        /// <summary>
        /// Backspace repeat countdown in ms: 500 after the first delete, 100 between repeats, and
        /// -1 when another key is down.
        /// </summary>
        int textBackTime = 100;
        /// <summary>
        /// Cursor blink countdown in ms; mark toggles each time it runs out.
        /// </summary>
        int aliveTime = aliveTimeC;
        /// <summary>
        /// Whether the text cursor bar is drawn in the current blink phase.
        /// </summary>
        bool mark = false;
        /// <summary>
        /// True when LeftShift was down at the last UpdateInput scan; it makes typed letters upper
        /// case.
        /// </summary>
        bool inputBigLetters = false;
        /// <summary>
        /// Sets the 600 px back-buffer height and picks the first screen from the saved
        /// registration record. If HighScore.dat exists it is deserialized: an activated record
        /// marks the game registered. Otherwise a counter below 2 marks the trial expired, and any
        /// larger counter is decremented and shown. The record is then written back, so each
        /// start-up spends one try. A saved 5 shows 4 tries left, and a saved 2 becomes 1, which
        /// makes the next start expired. Without the file, a fresh record with empty score lists is
        /// created and saved.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferHeight = 600;
            Content.RootDirectory = "Content";

            // Kolar om filen finns
            Higscore_reg HRW = null;
            Stream WriteStream, ReadStream;
            if (System.IO.File.Exists(fileName))
            {
                ReadStream = File.OpenRead(fileName);
                try
                {
                    // The empty catch below swallows any exception here. If deserialization itself
                    // fails, HRW stays null when it is written back.
                    HRW = (Higscore_reg)formatter.Deserialize(ReadStream);
                    ReadStream.Close();
                    if (HRW.reg.Activated)
                    {
                        message = "Activated to serial " + HRW.reg.Key;
                        registered = true;
                    }
                    else
                    {
                        if (HRW.reg.time < 2) IsExpired = true;
                        else
                        {
                            // Decrementing before the save below is what spends one try per
                            // start-up.
                            HRW.reg.time--;
                            regTriesLeft = HRW.reg.time.ToString();
                        }
                    }
                }
                catch { }
                finally
                {
                    ReadStream.Close();
                }
                // The file is recreated on every start, not only when the counter changed, so an
                // activated record is rewritten unchanged.
                WriteStream = File.Create(fileName);
                formatter.Serialize(WriteStream, HRW);
                WriteStream.Close();
            }
            else // Skapa färdiglagrad
            {
                // On the very first start the registration constructor's counter is shown as the
                // tries left without being decremented.
                HRW = new Higscore_reg();
                HRW.reg = new registration();
                HRW.MaxiYatzy = new List<Player>();
                HRW.Yatzy = new List<Player>();
                regTriesLeft = HRW.reg.time.ToString();
                WriteStream = File.Create(fileName);
                formatter.Serialize(WriteStream, HRW);
                WriteStream.Close();
            }
            // The trial screen appears whenever the game is not activated, even before expiry;
            // Maybe Later leads from there to the menu.
            if (!registered) mode = gameMode.registered;
            else mode = gameMode.meny;
        }

        
        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // Spela upp musik
            sound = Content.Load<Song>("CosiFanTutte");
            // The song loops for the whole session, and Update mutes it while the window is not
            // active.
            MediaPlayer.Play(sound);
            MediaPlayer.IsRepeating = true;       
            // Ändra musikens volummen
            MediaPlayer.Volume = 0f;

            #region Buttons
            buttonListMeny = new List<Button>();
            // Positions are taken from the viewport centre. Each hit rectangle is given separately
            // and lies 35 to 38 px below its draw position: play is at y H/2-130 with its
            // rectangle at H/2-95.
            buttonDictMeny.Add("play",       new Button(new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - 207, graphics.GraphicsDevice.Viewport.Height / 2 - 130), new Rectangle(graphics.GraphicsDevice.Viewport.Width / 2 - 207, graphics.GraphicsDevice.Viewport.Height / 2 - 95, 340, 100), Content.Load<Texture2D>("Meny_Play"), Content.Load<Texture2D>("Meny_Play_Hovering"), null));
            buttonDictMeny.Add("score",      new Button(new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - 080, graphics.GraphicsDevice.Viewport.Height / 2 + 000), new Rectangle(graphics.GraphicsDevice.Viewport.Width / 2 -  80, graphics.GraphicsDevice.Viewport.Height / 2 +  037, 340, 100), Content.Load<Texture2D>("Meny_HighScore"), Content.Load<Texture2D>("Meny_HighScore_Hovering"), null));
            buttonDictMeny.Add("exit",       new Button(new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - 207, graphics.GraphicsDevice.Viewport.Height / 2 + 130), new Rectangle(graphics.GraphicsDevice.Viewport.Width / 2 - 207, graphics.GraphicsDevice.Viewport.Height / 2 + 168, 340, 100), Content.Load<Texture2D>("Meny_Exit"), Content.Load<Texture2D>("Meny_Exit_Hovering"), null));
            // The pressed texture doubles as the unavailable look: Draw shows it while rolling or
            // when no throws remain.
            buttonTrow = new Button(new Vector2(550, 500), Content.Load<Texture2D>("throw"), Content.Load<Texture2D>("throw_hovering"), Content.Load<Texture2D>("throw_clicked"));
            #endregion

            #region MenuButtons
            // Top-left menu bar in three 86 px slots; Update acts on the keys "Menu", "Settings"
            // and "About".
            buttonDictMenu.Add("Menu", new Button(new Vector2(0, 0), Content.Load<Texture2D>("Menu_Menu"), Content.Load<Texture2D>("Menu_Menu_Hovering"), null));
            buttonDictMenu.Add("Settings", new Button(new Vector2(86, 0), Content.Load<Texture2D>("Menu_Settings"), Content.Load<Texture2D>("Menu_Settings_Hovering"), null));
            buttonDictMenu.Add("About", new Button(new Vector2(172, 0), Content.Load<Texture2D>("Menu_About"), Content.Load<Texture2D>("Menu_About_Hovering"), null));
            texopacityBlackWindow = Content.Load<Texture2D>("blackrec");
            #endregion

            #region SoundButton
            buttonDictMeny["play"].setSoundHovering(Content.Load<SoundEffect>("placed"), 5);
            buttonDictMeny["play"].setSoundClick(Content.Load<SoundEffect>("LETSGO"), 1);
            buttonDictMeny["score"].setSoundHovering(Content.Load<SoundEffect>("placed"), 5);
            buttonDictMeny["exit"].setSoundHovering(Content.Load<SoundEffect>("placed"), 5);
            buttonTrow.setSoundClick(Content.Load<SoundEffect>("cast"), 1);
            DataTrow = Content.Load<SoundEffect>("cast");
            #endregion

            #region Texture
            // Cursor starts at the origin; MouseHandler.Update moves it on each active frame.
            ourMouse = new MouseHandler(new Vector2(0, 0), Content.Load<Texture2D>("cursor"));
            texMenu = Content.Load<Texture2D>("Meny_");
            texGameplan = Content.Load<Texture2D>("GamePlan");
            texGameplanYatzy = Content.Load<Texture2D>("GamePlanYatzy");
            texGameplanMaxiYatzy = Content.Load<Texture2D>("GamePlanMaxiYatzy");
            texholdDice = Content.Load<Texture2D>("hold");
            texSetPoint = Content.Load<Texture2D>("point");
            // Every die starts unheld.
            for (int i = 0; i < hold.Length; i++)
            {
                hold[i] = false;
            }
            #endregion

            #region Fonts
            font = Content.Load<SpriteFont>("pointFont");
            fontInfo = Content.Load<SpriteFont>("infoFont");
            fontPlayer = Content.Load<SpriteFont>("playerFont");
            #endregion

            #region AddPlayers

            texSpelare = Content.Load<Texture2D>("AddPlayerBack");
            textBox = Content.Load<Texture2D>("textbox");

            fontBigText = Content.Load<SpriteFont>("fontBigText");
            fontBigItalicText = Content.Load<SpriteFont>("fontBigItalicText");
            fontgameType = Content.Load<SpriteFont>("fontType");
            fontHeadLine = Content.Load<SpriteFont>("fontHeadLine");
            texOpacityRam = Content.Load<Texture2D>("BigTransparantRam");

            // Text buttons are centred in the frame drawn at x 210: x = 210 + frameWidth/2 -
            // textWidth/2. ADD COMPUTER sits one text height plus 1 px below ADD PLAYER. Start and
            // Remove sit on the frame's bottom edge at its right and left ends.
            ButtonaddPlayer = new ButtonText(new Vector2(210 + (texOpacityRam.Width / 2) - ((int)fontBigText.MeasureString("ADD PLAYER").X / 2), 150), "ADD PLAYER", fontBigText, Color.Red);
            ButtonAddComputer = new ButtonText(new Vector2(210 + (texOpacityRam.Width / 2) - ((int)fontBigText.MeasureString("ADD COMPUTER").X / 2), 150 + (int)fontBigText.MeasureString("ADD COMPUTER").Y + 1), "ADD COMPUTER", fontBigText, Color.Red);
            ButtonPlayerStart = new ButtonText(new Vector2(210 + texOpacityRam.Width - (int)fontBigText.MeasureString("Start").X - 5, texOpacityRam.Height), "Start", fontBigText, Color.Red);
            ButtonPlayerRemove = new ButtonText(new Vector2(210 + 5, texOpacityRam.Height), "Remove", fontBigText, Color.Red);

            for (int i = 0; i < player.Count; i++) player[i].countThrow = 3;

            #endregion

            #region Highscore
            ButtonPlayAgain = new ButtonText(new Vector2(550, 350), "Play Again", fontBigText, Color.Red);
            ButtonMenu = new ButtonText(new Vector2(550, 400), "To Menu", fontBigText, Color.Red);
            // Game-type buttons are centred horizontally, at the viewport half-width minus half
            // the measured text width. They sit 80 px above and 20 px below the vertical centre.
            ButtonTypeYatzy = new ButtonText(new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - fontgameType.MeasureString("Classic Yatzy").X / 2, graphics.GraphicsDevice.Viewport.Height / 2 - 80), "Classic Yatzy", fontgameType, Color.Black);
            ButtonTypePointYatzy = new ButtonText(new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - fontgameType.MeasureString("Maxi Yatzy").X / 2, graphics.GraphicsDevice.Viewport.Height / 2 + 20), "Maxi Yatzy", fontgameType, Color.Black);


            // Trial-screen buttons at y 400: Buy Now at the left, Already Paid centred, and Maybe
            // Later right-aligned 20 px from the edge.
            buttonBuyNow = new Button(new Vector2(20, 400), Content.Load<Texture2D>("BuyNow"), Content.Load<Texture2D>("BuyNow_Hovering"), null);
            buttonAlreadyPaid = new Button(new Vector2(spriteBatch.GraphicsDevice.Viewport.Width / 2 - Content.Load<Texture2D>("AlreadyPaid").Width / 2, 400), Content.Load<Texture2D>("AlreadyPaid"), Content.Load<Texture2D>("AlreadyPaid_Hovering"), null);
            buttonMaybeLater = new Button(new Vector2(spriteBatch.GraphicsDevice.Viewport.Width - Content.Load<Texture2D>("MaybeLater").Width - 20, 400), Content.Load<Texture2D>("MaybeLater"), Content.Load<Texture2D>("MaybeLater_Hovering"), null);
            buttonBuyNow.setSoundHovering(Content.Load<SoundEffect>("click1"), 2);
            buttonAlreadyPaid.setSoundHovering(Content.Load<SoundEffect>("click1"), 2);
            buttonMaybeLater.setSoundHovering(Content.Load<SoundEffect>("click1"), 2);
            #endregion

            #region Settings
            texScrollbarS = Content.Load<Texture2D>("ScrollbarE");
            texScrollbarE = Content.Load<Texture2D>("ScrollbarE");
            texScrollbar = Content.Load<Texture2D>("Scrollbar");
            texScrollbarM = Content.Load<Texture2D>("ScrollbarM");
            texSettings = Content.Load<Texture2D>("Settings");

            // Both sliders sit 70 px inside the left edge of the centred Settings panel, at 60 and
            // 100 px below its top.
            sbGameVolume = new Scrollbar(new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - texSettings.Width / 2 + 70, graphics.GraphicsDevice.Viewport.Height / 2 - texSettings.Height / 2 + 60), 100, 40,
                texScrollbarS, texScrollbarE, texScrollbar, texScrollbarM);
            sbMusicVolume = new Scrollbar(new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - texSettings.Width / 2 + 70, graphics.GraphicsDevice.Viewport.Height / 2 - texSettings.Height / 2 + 100), 100, 40,
                texScrollbarS, texScrollbarE, texScrollbar, texScrollbarM);
            // OK, Cancel and Register sit 140 px below the panel top; Cancel is right-aligned 30
            // px inside the panel's right edge.
            ButtonSettingOK = new ButtonText(new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - texSettings.Width / 2 + 30, graphics.GraphicsDevice.Viewport.Height / 2 - texSettings.Height / 2 + 140), "OK", font, Color.Red);
            ButtonSettingCancel = new ButtonText(new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 + texSettings.Width / 2 - 30 - font.MeasureString("Cancel").X, graphics.GraphicsDevice.Viewport.Height / 2 - texSettings.Height / 2 + 140), "Cancel", font, Color.Red);
            ButtonRegister = new ButtonText(new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - texSettings.Width / 2 + 30, graphics.GraphicsDevice.Viewport.Height / 2 - texSettings.Height / 2 + 140), "Register", font, Color.Red);

            // Hämta INIFilelwn
            if (File.Exists("settings.ini"))
            {
                MediaPlayer.Volume = (float)Convert.ToDouble(ini.IniReadValue("Sound", "Music"));
                Controller.volumeHovering = (float)Convert.ToDouble(ini.IniReadValue("Sound", "Game"));
                Controller.volumeClick = (float)Convert.ToDouble(ini.IniReadValue("Sound", "Game"));
                sbGameVolume.value = (int)Math.Round(Convert.ToDouble(ini.IniReadValue("Sound", "Game")) * 100);
                sbMusicVolume.value = (int)Math.Round(Convert.ToDouble(ini.IniReadValue("Sound", "Music")) * 100);
            }
            else
            {
                // Without an INI file every volume starts at 0.4, and the sliders keep whatever
                // value Scrollbar gave them.
                Controller.volumeClick = 0.4f;
                Controller.volumeHovering = 0.4f;
                MediaPlayer.Volume = 0.4f;
            }
            #endregion
        }

        /// <summary>
        /// Builds the clickable score card of every player, one 65 px column per player starting at
        /// x 180, and appends it to buttonListPoint. It does not clear the list, so it runs once
        /// per game after players are added. Rows stack top-down: each row's y is the previous
        /// row's y plus that row's texture height minus 1, so neighbouring cells share one border
        /// line. The Maxi-only rows are inserted only for PointYatzy, and classic Yatzy starts 53
        /// px lower.
        /// </summary>
        private void addPlayersPoints(int Players)
        {
            int spacePoint = 0; // This is the distance between the texturs
            
            #region SetPoints: Yatzy
            if (Player.gameType == GameType.Yatzy)
            {
                spacePoint = 53;
            }
            #endregion
            
            for (int i = 0; i < player.Count; i++)
            {
                // A fresh dictionary per player; the field is left holding the last player's card,
                // which buttonHelp relies on for row positions.
                buttonDictPoint = new Dictionary<string, Button>();

                #region Texture points For upper part


                // Example: in classic Yatzy, player index 1 gets its first cell at (180 + 65, 47 +
                // 53) = (245, 100). If that texture were 20 px tall, the next row would start at y
                // 119.
                buttonDictPoint.Add("ones", new Button(
                    new Vector2(180 + (i * 65), 47 + spacePoint),
                    Content.Load<Texture2D>("point"),
                    null, null));
                // Keys.Last() must return the entry just added. This relies on a dictionary that
                // has only had additions enumerating in insertion order.
                buttonDictPoint.Add("twos", new Button(
                    new Vector2(buttonDictPoint[buttonDictPoint.Keys.Last()].position.X,
                        buttonDictPoint[buttonDictPoint.Keys.Last()].tex.Height + buttonDictPoint[buttonDictPoint.Keys.Last()].position.Y - 1),
                        Content.Load<Texture2D>("point22"),
                    null, null));
                buttonDictPoint.Add("threes", new Button(
                    new Vector2(buttonDictPoint[buttonDictPoint.Keys.Last()].position.X,
                        buttonDictPoint[buttonDictPoint.Keys.Last()].tex.Height + buttonDictPoint[buttonDictPoint.Keys.Last()].position.Y - 1),
                        Content.Load<Texture2D>("point22"),
                    null, null));
                buttonDictPoint.Add("fours", new Button(
                    new Vector2(buttonDictPoint[buttonDictPoint.Keys.Last()].position.X,
                        buttonDictPoint[buttonDictPoint.Keys.Last()].tex.Height + buttonDictPoint[buttonDictPoint.Keys.Last()].position.Y - 1),
                        Content.Load<Texture2D>("point22"),
                    null, null));
                buttonDictPoint.Add("fives", new Button(
                    new Vector2(buttonDictPoint[buttonDictPoint.Keys.Last()].position.X,
                        buttonDictPoint[buttonDictPoint.Keys.Last()].tex.Height + buttonDictPoint[buttonDictPoint.Keys.Last()].position.Y - 1),
                        Content.Load<Texture2D>("point"),
                    null, null));
                buttonDictPoint.Add("sixes", new Button(
                    new Vector2(buttonDictPoint[buttonDictPoint.Keys.Last()].position.X,
                        buttonDictPoint[buttonDictPoint.Keys.Last()].tex.Height + buttonDictPoint[buttonDictPoint.Keys.Last()].position.Y - 1),
                        Content.Load<Texture2D>("point"),
                    null, null));
                // The four total rows (sum, bonus, sumBig, score) use their own textures and get
                // no click sound below.
                buttonDictPoint.Add("sum", new Button(
                    new Vector2(buttonDictPoint[buttonDictPoint.Keys.Last()].position.X,
                        buttonDictPoint[buttonDictPoint.Keys.Last()].tex.Height + buttonDictPoint[buttonDictPoint.Keys.Last()].position.Y - 1),
                        Content.Load<Texture2D>("point22S"),
                    null, null));
                buttonDictPoint.Add("bonus", new Button(
                    new Vector2(buttonDictPoint[buttonDictPoint.Keys.Last()].position.X,
                        buttonDictPoint[buttonDictPoint.Keys.Last()].tex.Height + buttonDictPoint[buttonDictPoint.Keys.Last()].position.Y - 1),
                        Content.Load<Texture2D>("point22b"),
                    null, null));
                #endregion

                #region Texuters for lower part
                buttonDictPoint.Add("pair", new Button(
                    new Vector2(buttonDictPoint[buttonDictPoint.Keys.Last()].position.X,
                        buttonDictPoint[buttonDictPoint.Keys.Last()].tex.Height + buttonDictPoint[buttonDictPoint.Keys.Last()].position.Y - 1),
                        Content.Load<Texture2D>("point22"),
                    null, null));
                buttonDictPoint.Add("twopair", new Button(
                    new Vector2(buttonDictPoint[buttonDictPoint.Keys.Last()].position.X,
                        buttonDictPoint[buttonDictPoint.Keys.Last()].tex.Height + buttonDictPoint[buttonDictPoint.Keys.Last()].position.Y - 1),
                        Content.Load<Texture2D>("point22"),
                    null, null));
                // Maxi-only rows are added conditionally, so the key order, and with it every
                // later row's y position, depends on the game type.
                if (Player.gameType == GameType.PointYatzy)
                    buttonDictPoint.Add("threepair", new Button(
                        new Vector2(buttonDictPoint[buttonDictPoint.Keys.Last()].position.X,
                            buttonDictPoint[buttonDictPoint.Keys.Last()].tex.Height + buttonDictPoint[buttonDictPoint.Keys.Last()].position.Y - 1),
                            Content.Load<Texture2D>("point22"),
                        null, null));
                buttonDictPoint.Add("3ofakind", new Button(
                    new Vector2(buttonDictPoint[buttonDictPoint.Keys.Last()].position.X,
                        buttonDictPoint[buttonDictPoint.Keys.Last()].tex.Height + buttonDictPoint[buttonDictPoint.Keys.Last()].position.Y - 1),
                        Content.Load<Texture2D>("point"),
                    null, null));
                buttonDictPoint.Add("4ofakind", new Button(
                    new Vector2(buttonDictPoint[buttonDictPoint.Keys.Last()].position.X,
                        buttonDictPoint[buttonDictPoint.Keys.Last()].tex.Height + buttonDictPoint[buttonDictPoint.Keys.Last()].position.Y - 1),
                        Content.Load<Texture2D>("point"),
                    null, null));
                if (Player.gameType == GameType.PointYatzy)
                    buttonDictPoint.Add("5ofakind", new Button(
                        new Vector2(buttonDictPoint[buttonDictPoint.Keys.Last()].position.X,
                            buttonDictPoint[buttonDictPoint.Keys.Last()].tex.Height + buttonDictPoint[buttonDictPoint.Keys.Last()].position.Y - 1),
                            Content.Load<Texture2D>("point22"),
                        null, null));
                buttonDictPoint.Add("smallstraight", new Button(
                    new Vector2(buttonDictPoint[buttonDictPoint.Keys.Last()].position.X,
                        buttonDictPoint[buttonDictPoint.Keys.Last()].tex.Height + buttonDictPoint[buttonDictPoint.Keys.Last()].position.Y - 1),
                        Content.Load<Texture2D>("point22"),
                    null, null));
                buttonDictPoint.Add("largestraight", new Button(
                    new Vector2(buttonDictPoint[buttonDictPoint.Keys.Last()].position.X,
                        buttonDictPoint[buttonDictPoint.Keys.Last()].tex.Height + buttonDictPoint[buttonDictPoint.Keys.Last()].position.Y - 1),
                        Content.Load<Texture2D>("point22"),
                    null, null));
                if (Player.gameType == GameType.PointYatzy)
                    buttonDictPoint.Add("fullstraight", new Button(
                        new Vector2(buttonDictPoint[buttonDictPoint.Keys.Last()].position.X,
                            buttonDictPoint[buttonDictPoint.Keys.Last()].tex.Height + buttonDictPoint[buttonDictPoint.Keys.Last()].position.Y - 1),
                            Content.Load<Texture2D>("point"),
                        null, null));
                buttonDictPoint.Add("cabin", new Button(
                    new Vector2(buttonDictPoint[buttonDictPoint.Keys.Last()].position.X,
                        buttonDictPoint[buttonDictPoint.Keys.Last()].tex.Height + buttonDictPoint[buttonDictPoint.Keys.Last()].position.Y - 1),
                        Content.Load<Texture2D>("point"),
                    null, null));
                if (Player.gameType == GameType.PointYatzy)
                    buttonDictPoint.Add("house", new Button(
                        new Vector2(buttonDictPoint[buttonDictPoint.Keys.Last()].position.X,
                            buttonDictPoint[buttonDictPoint.Keys.Last()].tex.Height + buttonDictPoint[buttonDictPoint.Keys.Last()].position.Y - 1),
                            Content.Load<Texture2D>("point22"),
                        null, null));
                if (Player.gameType == GameType.PointYatzy)
                    buttonDictPoint.Add("tower", new Button(
                        new Vector2(buttonDictPoint[buttonDictPoint.Keys.Last()].position.X,
                            buttonDictPoint[buttonDictPoint.Keys.Last()].tex.Height + buttonDictPoint[buttonDictPoint.Keys.Last()].position.Y - 1),
                            Content.Load<Texture2D>("point22"),
                        null, null));
                buttonDictPoint.Add("chance", new Button(
                    new Vector2(buttonDictPoint[buttonDictPoint.Keys.Last()].position.X,
                        buttonDictPoint[buttonDictPoint.Keys.Last()].tex.Height + buttonDictPoint[buttonDictPoint.Keys.Last()].position.Y - 1),
                        Content.Load<Texture2D>("point"),
                    null, null));
                buttonDictPoint.Add("yatzy", new Button(
                    new Vector2(buttonDictPoint[buttonDictPoint.Keys.Last()].position.X,
                        buttonDictPoint[buttonDictPoint.Keys.Last()].tex.Height + buttonDictPoint[buttonDictPoint.Keys.Last()].position.Y - 1),
                        Content.Load<Texture2D>("point22"),
                    null, null));
                buttonDictPoint.Add("sumBig", new Button(
                    new Vector2(buttonDictPoint[buttonDictPoint.Keys.Last()].position.X,
                        buttonDictPoint[buttonDictPoint.Keys.Last()].tex.Height + buttonDictPoint[buttonDictPoint.Keys.Last()].position.Y - 1),
                        Content.Load<Texture2D>("pointS"),
                    null, null));
                // The final score cell is shifted 2 px left of the column.
                buttonDictPoint.Add("score", new Button(
                    new Vector2(buttonDictPoint[buttonDictPoint.Keys.Last()].position.X - 2,
                        buttonDictPoint[buttonDictPoint.Keys.Last()].tex.Height + buttonDictPoint[buttonDictPoint.Keys.Last()].position.Y - 1),
                        Content.Load<Texture2D>("point22Bold"),
                    null, null));
                #endregion

                #region SoundClick
                // Only cells a player can fill get the click sound; the four total rows stay
                // silent.
                foreach (KeyValuePair<string, Button> pair in buttonDictPoint)
                    if (pair.Key != "score" && pair.Key != "sumBig" && pair.Key != "bonus" && pair.Key != "sum")
                        pair.Value.setSoundClick(Content.Load<SoundEffect>("click1"), 2);
                #endregion

                buttonListPoint.Add(buttonDictPoint);
            }
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Exit game when exit Button is pushed
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed) this.Exit();

            #region Swap
            // While swap is set it stays on for swapTime_delay ms, about 30 frames at 60 fps, and
            // Draw shows the fade instead of the normal screen. The timer is reset here so the
            // next swap starts from the full delay.
            if (swap)
            {
                if ((swapTime -= gameTime.ElapsedGameTime.Milliseconds) <= 0)
                {
                    swapTime = swapTime_delay;
                    swap = false;
                }
            }
            #endregion

            #region Mute Music
            // Mutes the song while the window has lost focus and unmutes it when focus returns.
            if (!this.IsActive)
                MediaPlayer.IsMuted = true;
            else
                if (MediaPlayer.IsMuted) MediaPlayer.IsMuted = false;
#endregion

            #region Menu Buttuns

            // The menu stops scanning at the first button that is clicked or hovered. A click
            // switches mode, starts the fade and clears that button's flags, so the click is not
            // replayed on return.
            if (mode == gameMode.meny)
            {
                foreach (KeyValuePair<string, Button> pair in buttonDictMeny)
                {
                    if (pair.Value.Clicking)
                    {
                        switch (pair.Key)
                        {
                            case "play":     mode = gameMode.Type; swap = true; break;
                            case "score":    mode = gameMode.HighScore; swap = true; break;
                            case "exit":     this.Exit(); break;
                        }

                        pair.Value.Hovering = false;
                        pair.Value.Clicking = false;
                        break;
                    }
                    if (pair.Value.Hovering)
                    {
                        break;
                    }
                }
            }
            #endregion
            #region Type
            // Choosing a type fills tarningar with unrolled zeros and creates one die button per
            // die: five dice for classic Yatzy, six for Maxi Yatzy. They are laid out in two rows
            // at y 300 and 380, 65 px apart. Player.gameType is static and steers every later
            // type-dependent branch.
            if (mode == gameMode.Type)
            {
                if (ButtonTypeYatzy.Clicking)
                {
                    /*Create five dice*/
                    tarningar.Add(0);
                    tarningar.Add(0);
                    tarningar.Add(0);
                    tarningar.Add(0);
                    tarningar.Add(0);
                    // Dictionary.Add throws on a duplicate key, so both ways back to the menu
                    // clear buttonDictDice and tarningar before this screen can be reached again.
                    buttonDictDice.Add("die1", new Button(new Vector2(550, 300), Content.Load<Texture2D>("die1"), null, null));
                    buttonDictDice.Add("die2", new Button(new Vector2(615, 300), Content.Load<Texture2D>("die2"), null, null));
                    buttonDictDice.Add("die3", new Button(new Vector2(680, 300), Content.Load<Texture2D>("die3"), null, null));
                    buttonDictDice.Add("die4", new Button(new Vector2(550, 380), Content.Load<Texture2D>("die4"), null, null));
                    buttonDictDice.Add("die5", new Button(new Vector2(615, 380), Content.Load<Texture2D>("die5"), null, null));

                    // The button's flags are cleared so the same click is not seen again when the
                    // type screen is revisited.
                    mode = gameMode.Spelare;
                    Player.gameType = GameType.Yatzy;
                    ButtonTypeYatzy.Clicking = false;
                    ButtonTypeYatzy.Hovering = false;
                }
                else if (ButtonTypePointYatzy.Clicking)
                {
                    /*Create six dice*/
                    tarningar.Add(0);
                    tarningar.Add(0);
                    tarningar.Add(0);
                    tarningar.Add(0);
                    tarningar.Add(0);
                    tarningar.Add(0);
                    buttonDictDice.Add("die1", new Button(new Vector2(550, 300), Content.Load<Texture2D>("die1"), null, null));
                    buttonDictDice.Add("die2", new Button(new Vector2(615, 300), Content.Load<Texture2D>("die2"), null, null));
                    buttonDictDice.Add("die3", new Button(new Vector2(680, 300), Content.Load<Texture2D>("die3"), null, null));
                    buttonDictDice.Add("die4", new Button(new Vector2(550, 380), Content.Load<Texture2D>("die4"), null, null));
                    buttonDictDice.Add("die5", new Button(new Vector2(615, 380), Content.Load<Texture2D>("die5"), null, null));
                    buttonDictDice.Add("die6", new Button(new Vector2(680, 380), Content.Load<Texture2D>("die6"), null, null));

                    mode = gameMode.Spelare;
                    Player.gameType = GameType.PointYatzy;
                    ButtonTypePointYatzy.Clicking = false;
                    ButtonTypePointYatzy.Hovering = false;
                    
                }
            }
            #endregion
        #region Add Player
            else if (mode == gameMode.Spelare)
            {
            #region Keybord Type
                // Typing goes to the player name only while no overlay is open; the About window
                // types into regCode with the same routine.
                if (!Settings && !mnuAbout)
                    UpdateInput(gameTime, ref playerName);
                #endregion
                // Per-button latch: the add runs once when Clicking first appears, and the latch
                // releases only when the button no longer reports Clicking, so holding the mouse
                // adds one player. An empty name adds nothing but still resets the field.
                if (!ButtonaddPlayer.Clicking) { ButtonaddPlayer.clickLock = false; }
                if (ButtonaddPlayer.Clicking && !ButtonaddPlayer.clickLock && player.Count < 5)
                {
                    if (playerName.Length != 0) player.Add(new Player(playerName));
                    ButtonaddPlayer.clickLock = true;
                    playerName = "";
                }
                if (!ButtonAddComputer.Clicking) { ButtonAddComputer.clickLock = false; }
                if (ButtonAddComputer.Clicking && !ButtonAddComputer.clickLock && player.Count < 5)
                {
                    // Computer players are given the shared dice list and hold array. This button
                    // is only drawn and fed input in classic Yatzy.
                    if (playerName.Length != 0) player.Add(new Computer(playerName, tarningar, hold));
                    ButtonAddComputer.clickLock = true;
                    playerName = "";
                }
                if (!ButtonPlayerRemove.Clicking) { ButtonPlayerRemove.clickLock = false; }
                // Remove always drops the most recently added player.
                if (ButtonPlayerRemove.Clicking && !ButtonPlayerRemove.clickLock && player.Count > 0)
                {
                    player.RemoveAt(player.Count - 1);
                    ButtonPlayerRemove.clickLock = true;
                }
                // Start needs at least one player and has no latch, because it leaves this mode at
                // once.
                if (ButtonPlayerStart.Clicking && player.Count != 0)
                {
                    #region Add Points
                    addPlayersPoints(player.Count);
                    #endregion

                    #region HelpButtons

                    // Help zones are built once per game; they only copy row positions, which are
                    // the same in every player's column.
                    if (buttonDictInfo.Count == 0) buttonHelp();
                    
                    #endregion
                    // Every player starts with three throws.
                    for (int i = 0; i < player.Count; i++)    player[i].countThrow = 3;
                    mode = gameMode.game;
                    swap = true;
                }
            }
            #endregion
        #region game
            else if (mode == gameMode.game)
            {
                // A Computer turn is driven entirely by AI(); dice, cells and the throw button are
                // not read here until playerTurn moves on.
                if (player[playerTurn] is Computer)
                {
                    AILock = true;
                    AI(gameTime);
                }


                else
                {
                    AILock = false;
                    #region Throw dice
                    // Human roll: while updateDice is set, every unheld die gets a new random face
                    // each frame, which animates the roll. After diceTime_delay ms the roll stops
                    // and one throw is spent. With 3 throws and 500 ms, one click gives about half
                    // a second of changing faces and leaves 2 throws.
                    if (updateDice)
                    {
                        if (player[playerTurn].countThrow != 0)
                        {
                            Random rnd = new Random();

                            for (int i = 0; i < tarningar.Count; i++)
                            {
                                if (!hold[i])
                                {
                                    tarningar[i] = rnd.Next(1, 7);
                                }
                            }

                            // The countdown only runs while throws remain; the throw button
                            // refuses to start a roll at 0 throws.
                            if ((diceTime -= gameTime.ElapsedGameTime.Milliseconds) <= 0)
                            {
                                diceTime = diceTime_delay;
                                updateDice = false;
                                if (player[playerTurn].countThrow != 0)
                                    player[playerTurn].countThrow--;

                            }
                        }
                    }
                    #endregion

                    #region TrowButton
                    // Throw-button latch: one throw per press, refused when no throws remain. A
                    // click during a roll only sets the latch, so the running roll is not
                    // restarted.
                    if (!buttonTrow.Clicking) { buttonTrow.clickLock = false; }
                    if (buttonTrow.Clicking && !buttonTrow.clickLock && player[playerTurn].countThrow != 0)
                    {
                        if (!updateDice)
                        {
                            updateDice = true;
                            playerThrow = true;
                        }
                        buttonTrow.clickLock = true;
                    }
                    #endregion

                    #region DiceButtons
                    // Once the dice exist, each die button's texture follows its face value by
                    // loading "die1" to "die6". Holds can only be toggled after this turn's first
                    // throw and never mid-roll.
                    if (tarningar[0] != 0)
                    {
                        int i = 0;
                        // Die buttons are iterated in insertion order, so i matches the die's
                        // index in tarningar.
                        foreach (KeyValuePair<string, Button> pair in buttonDictDice)
                        {
                            pair.Value.tex = Content.Load<Texture2D>("die" + tarningar[i].ToString());
                            i++;

                            if (!playerThrow)
                            {
                            }
                            else
                            {
                                if (!pair.Value.Clicking) { pair.Value.clickLock = false; }

                                if (pair.Value.Clicking && !updateDice && !pair.Value.clickLock)
                                {
                                    // Each die key toggles its own hold slot; die6 exists only in
                                    // Maxi Yatzy.
                                    if (pair.Key == "die1") { if (hold[0]) hold[0] = false; else hold[0] = true; }
                                    else if (pair.Key == "die2") { if (hold[1]) hold[1] = false; else hold[1] = true; }
                                    else if (pair.Key == "die3") { if (hold[2]) hold[2] = false; else hold[2] = true; }
                                    else if (pair.Key == "die4") { if (hold[3]) hold[3] = false; else hold[3] = true; }
                                    else if (pair.Key == "die5") { if (hold[4]) hold[4] = false; else hold[4] = true; }
                                    else if (pair.Key == "die6") { if (hold[5]) hold[5] = false; else hold[5] = true; }
                                    pair.Value.clickLock = true;
                                }
                            }
                        }
                    }
                    #endregion

                    #region Points
                    // Points the shared field at the current player's card, so only that card is
                    // checked here and fed input in HandleMouse.
                    buttonDictPoint = buttonListPoint[playerTurn];
                    foreach (KeyValuePair<string, Button> pair in buttonDictPoint)
                    {
                        if (pair.Value.Clicking && playerThrow)
                        {
                            #region updateGamePlan
                            // A cell is filled only when it is still empty (-1), the dice have
                            // been thrown, and they are not rolling. Committing stores the rule
                            // value, records lastPoint for grey highlighting, and leaves throw and
                            // round bookkeeping to the Player. It then clears all holds and
                            // recomputes sum, bonus, big sum and score.
                            if (player[playerTurn].gamePlan.pointDict[pair.Key] == -1 && tarningar[0] != 0 && !updateDice)
                            {
                                player[playerTurn].gamePlan.pointDict[pair.Key] = yatzy.point(pair.Key, tarningar);
                                player[playerTurn].lastPoint = pair.Key;
                                player[playerTurn].UpdateNumberOfTrow();
                                player[playerTurn].RoundsSet -= 1;
                                for (int i = 0; i < tarningar.Count; i++)
                                {
                                    hold[i] = false;
                                }
                                playerThrow = false;
                                player[playerTurn].GetSum();
                                player[playerTurn].GetMyBonus();
                                player[playerTurn].GetBigSum();
                                player[playerTurn].GetScore();

                                // The card is complete when RoundsSet reaches 0; finish is the
                                // flag Highscore checks to end the game.
                                if (player[playerTurn].RoundsSet == 0) { player[playerTurn].finish = true; } /* Player is finish */
                                
                                // The turn passes in a cycle: with 3 players, index 2 goes back to
                                // 0.
                                playerTurn++;
                                if (playerTurn > player.Count - 1) { playerTurn = 0; }
                            }
                            #endregion
                        }
                    }
                    #endregion
                    // Runs every frame of a human turn and rewrites the save file each time. It
                    // ends the game once the player whose turn it now is has finished; with equal
                    // cards, that happens right after the last player fills the final cell.
                    Highscore();
                }
            }
#endregion
        #region End
            else if (mode == gameMode.End)
            {
                // Play Again keeps names, types, the score-card layout and the help zones, but
                // gives each player a fresh instance, so cards and totals start empty. The dice
                // return to unrolled zeros, all holds are cleared, and player 0 starts.
                if (ButtonPlayAgain.Clicking)
                {
                    bestPlayer.Clear();
                    for (int i = 0; i < player.Count; i++)
                    {
                        // Computer players are rebuilt with the same shared dice list and hold
                        // array.
                        if (player[i] is Computer) player[i] = new Computer(player[i].name, tarningar, hold);
                        else                       player[i] = new Player  (player[i].name);
                        player[i].countThrow = 3;
                    }
                    ButtonPlayAgain.Clicking = false;
                    ButtonPlayAgain.Hovering = false;
                    mode = gameMode.game;
                    playerTurn = 0;
                    wait = false;
                    for (int i = 0; i < tarningar.Count; i++)
                    {
                        tarningar[i] = 0;
                        hold[i] = false;
                    }
                }
                // To Menu discards the players and every per-game collection, so the next type
                // choice can add dice and cells again without duplicate keys.
                if (ButtonMenu.Clicking)
                {
                    bestPlayer.Clear();
                    player.Clear();
                    ButtonMenu.Clicking = false;
                    ButtonMenu.Hovering = false;
                    mode = gameMode.meny;
                    buttonDictInfo.Clear();
                    buttonDictPoint.Clear();
                    buttonListPoint.Clear();
                    tarningar.Clear();
                    buttonDictDice.Clear();
                    playerTurn = 0;
                    wait = false;
                }
            }
            #endregion
            // The menu bar is handled in every mode. Menu does the same reset as the end screen's
            // To Menu, even mid-game. Settings and About only open their overlays, and their bar
            // buttons keep their flags until the overlay is closed.
            foreach (KeyValuePair<string, Button> pair in buttonDictMenu)
            {
                if (pair.Value.Clicking)
                {
                    if(pair.Key == "Menu")
                    {
                        bestPlayer.Clear();
                        player.Clear();
                        buttonDictMenu["Menu"].Clicking = false;
                        buttonDictMenu["Menu"].Hovering = false;
                        mode = gameMode.meny;
                        buttonDictInfo.Clear();
                        buttonDictPoint.Clear();
                        buttonListPoint.Clear();
                        tarningar.Clear();
                        buttonDictDice.Clear();
                        playerTurn = 0;
                        wait = false;
                    }
                    else if(pair.Key == "Settings")
                    {
                        Settings = true;
                    }
                    else if (pair.Key == "About")
                    {
                        mnuAbout = true;
                    }

                }
            }
            // About overlay: typing goes to regCode. A code accepted by registration.code_check
            // activates the game and updates the saved record in place with the key and a zero
            // counter, keeping the saved high scores.
            if (mnuAbout)
            {
                UpdateInput(gameTime, ref regCode);
                if (ButtonRegister.Clicking)
                {
                    ButtonRegister.Clicking = false;
                    ButtonRegister.Hovering = false;
                    if (registration.code_check(regCode))
                    {
                        message = "You have registration the game!";
                        registered = true;

                        // The whole record is read back first so the score lists survive the
                        // rewrite. There is no catch here, so a read or write error propagates out
                        // of Update after the finally block closes the stream.
                        Stream ReadStream = File.OpenRead(fileName);
                        try
                        {
                            Higscore_reg HRW = (Higscore_reg)formatter.Deserialize(ReadStream);
                            ReadStream.Close();
                            HRW.reg.Activated = true;
                            HRW.reg.Key = regCode;
                            HRW.reg.time = 0;
                            Stream WriteStream = File.Create(fileName);
                            formatter.Serialize(WriteStream, HRW);
                            WriteStream.Close();
                        }
                        finally { ReadStream.Close(); }
                    }
                    else
                    {
                        message = "Incorrect serial!";
                    }
                }
                // Cancel closes About and empties the typed code. On the trial screen it moves on
                // to the menu only if registration succeeded.
                if (ButtonSettingCancel.Clicking)
                {
                    ButtonSettingCancel.Clicking = false;
                    ButtonSettingCancel.Hovering = false;
                    buttonDictMenu["About"].Clicking = false;
                    buttonDictMenu["About"].Hovering = false;
                    mnuAbout = false;
                    regCode = "";
                    if (mode == gameMode.registered &&
                        registered)
                    {
                        mode = gameMode.meny;
                    }
                }
            }
            // While Settings is open, the slider values are applied live every frame. OK writes
            // them to the INI file; Cancel restores the saved values, or keeps the live ones if no
            // INI file exists yet.
            if (Settings)
            {
                MediaPlayer.Volume = sbMusicVolume.ValuetoFloat();
                Controller.volumeHovering = sbGameVolume.ValuetoFloat();
                Controller.volumeClick = sbGameVolume.ValuetoFloat();

                if (ButtonSettingOK.Clicking)
                {
                    Settings = false;
                    ButtonSettingOK.Clicking = false;
                    ini.IniWriteValue("Sound", "Music", sbMusicVolume.ValuetoFloat().ToString());
                    ini.IniWriteValue("Sound", "Game", sbGameVolume.ValuetoFloat().ToString());
                    ButtonSettingOK.Hovering = false;
                    buttonDictMenu["Settings"].Clicking = false;
                    buttonDictMenu["Settings"].Hovering = false;
                }
                if (ButtonSettingCancel.Clicking)
                {
                    #region Reset Sound to what is in the int-fil-text
                    if (File.Exists("settings.ini"))
                    {
                        MediaPlayer.Volume = (float)Convert.ToDouble(ini.IniReadValue("Sound", "Music"));
                        Controller.volumeHovering = (float)Convert.ToDouble(ini.IniReadValue("Sound", "Game"));
                        Controller.volumeClick = (float)Convert.ToDouble(ini.IniReadValue("Sound", "Game"));
                        sbGameVolume.value = (int)Math.Round(Convert.ToDouble(ini.IniReadValue("Sound", "Game")) * 100);
                        sbMusicVolume.value = (int)Math.Round(Convert.ToDouble(ini.IniReadValue("Sound", "Music")) * 100);
                    }
                    #endregion
                    Settings = false;
                    ButtonSettingCancel.Clicking = false;
                    ButtonSettingCancel.Hovering = false;
                    buttonDictMenu["Settings"].Clicking = false;
                    buttonDictMenu["Settings"].Hovering = false;
                }
            }

            // Mouse input is gathered only while the window has focus. HandleMouse runs last, so
            // the button flags handled above come from the previous frame.
            if (this.IsActive)
            {
                HandleMouse();
                ourMouse.Update();
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// Drives a Computer turn as a frame-by-frame state machine with diceTime as its clock.
        /// Phase 1 (updateDice set, AIThrowing clear) waits diceTime_delay ms, then plays the throw
        /// sound and sets playerThrow. Phase 2 (AIThrowing) rerolls unheld dice each frame for
        /// another diceTime_delay ms, spends a throw and calls Computer.AI(). A result of -1
        /// recomputes the totals and sets wait; any other result lets the next call start another
        /// roll. Phase 3 (wait) pauses again, then passes the turn.
        /// </summary>
        void AI(GameTime gameTime)
        {
            
            // A new roll starts whenever none is running and the turn is not ending, so the AI
            // keeps throwing until Computer.AI() returns -1.
            if (!updateDice && !wait)
            {
                updateDice = true;
                diceTime = diceTime_delay;
            }

            

            if (updateDice && !AIThrowing)
            {
                diceTime -= gameTime.ElapsedGameTime.Milliseconds;
                // Example: with 500 ms and 16 ms frames, diceTime reaches -12 after 32 frames, so
                // the pause lasts 32 frames.
                if (diceTime < 0)
                {
                    diceTime = diceTime_delay;
                    AIThrowing = true;
                    // Only the button's sound is used; the button gets no mouse input during AI
                    // turns because AILock is set.
                    buttonTrow.PlaySoundClick();
                    playerThrow = true;
                }
            }
            else if (AIThrowing)
            {
            if (updateDice)
            {
                // With no throws left this branch never completes the roll, so Computer.AI() has
                // to return -1 no later than after the last throw.
                if (player[playerTurn].countThrow != 0)
                {
                    Random rnd = new Random();

                    for (int i = 0; i < tarningar.Count; i++)
                    {
                        if (!hold[i])
                        {
                            tarningar[i] = rnd.Next(1, 7);
                        }
                    }

                    if ((diceTime -= gameTime.ElapsedGameTime.Milliseconds) <= 0)
                    {
                        diceTime = diceTime_delay;
                        updateDice = false;
                        AIThrowing = false;
                        if (player[playerTurn].countThrow != 0)
                        {
                            player[playerTurn].countThrow--;
                        }
                        // Computer.AI() runs after every finished roll, with countThrow already
                        // reduced. Only a -1 result ends the turn, and it triggers the same total
                        // recalculation the human path does after scoring.
                        if (((Computer)player[playerTurn]).AI() == -1)
                        {
                            player[playerTurn].GetSum();
                            player[playerTurn].GetMyBonus();
                            player[playerTurn].GetBigSum();
                            player[playerTurn].GetScore();

                            wait = true;
                        }
                    }
                }
            }
            }
            // End-of-turn pause: diceTime was reset when the roll ended, so the final dice stay
            // visible for diceTime_delay ms. Then holds are cleared and the turn passes, and
            // playerThrow false dims the dice for the next player.
            if (wait)
            {
                diceTime -= gameTime.ElapsedGameTime.Milliseconds;
                if (diceTime <= 0)
                {
                    wait = false;
                    diceTime = diceTime_delay;
                    for (int i = 0; i < tarningar.Count; i++)
                    {
                        hold[i] = false;
                    }
                    playerThrow = false;
                    playerTurn++;
                    if (playerTurn > player.Count - 1) { playerTurn = 0; }
                    // Checked after the turn advances, so the game ends when the next player in
                    // order has already finished.
                    Highscore();
                }
            }
            // Keeps the die textures matching their faces during AI turns, because the human
            // branch that does this is skipped.
            if (tarningar[0] != 0)
            {
                int i = 0;
                foreach (KeyValuePair<string, Button> pair in buttonDictDice)
                {
                    pair.Value.tex = Content.Load<Texture2D>("die" + tarningar[i].ToString());
                    i++;
                }
            }
        }

        /// <summary>
        /// Ends the game when the player whose turn it now is has a complete card: all players are
        /// copied into bestPlayer, sorted, and the mode switches to End. It then merges into the
        /// saved top ten for the current type: human players are appended, the list is sorted, cut
        /// to 10 and written back. Before the end bestPlayer is empty, so each call only re-sorts,
        /// trims and rewrites the saved list.
        /// </summary>
        void Highscore()
        {
            #region Places The Players In Best Order In A List
            // Example: with 2 players, after player 1 fills the last cell playerTurn wraps to 0,
            // whose card is already complete, so the game ends.
            if (player[playerTurn].finish)
            {
                for (int i = 0; i < player.Count; i++)
                {
                    bestPlayer.Add(player[i]);
                }
                bestPlayer.Sort();      // Player have CompareTo() Function to sort for you
                mode = gameMode.End;
            }
            #endregion

            List<Player> Players = new List<Player>();
            List<Player> hs = new List<Player>();

            if (File.Exists(fileName))
            {
                Higscore_reg HRW = null;

                Stream ReadStream = File.OpenRead(fileName);
                try
                {
                    HRW = (Higscore_reg)formatter.Deserialize(ReadStream);
                    // Players and hs both become the very List stored in HRW, so entries added to
                    // hs are part of what is serialized below.
                    if (Player.gameType == GameType.Yatzy) Players = HRW.Yatzy;
                    else Players = HRW.MaxiYatzy;
                    ReadStream.Close();
                    
                    hs = Players;

                    for (int i = 0; i < bestPlayer.Count; i++)
                    {
                        if (!(bestPlayer[i] is Computer))
                        {
                            hs.Add(bestPlayer[i]);
                        }
                    }
                    hs.Sort();

                    // Keeps ranks 1 to 10: with 12 sorted entries, RemoveRange(10, 2) drops the
                    // last two.
                    if (hs.Count > 10) hs.RemoveRange(10, hs.Count - 10);
                    
                }
                catch { }
                finally { 
                    ReadStream.Close(); 
                }
                // If the read failed before HRW was assigned, the file is left untouched;
                // otherwise it is rewritten even when nothing was added.
                if (HRW != null)
                {
                    Stream WriteStream = File.Create(fileName);
                    formatter.Serialize(WriteStream, HRW);
                    WriteStream.Close();
                }
            }
        }

        /// <summary>
        /// Creates one hover zone per scoring row at x 70, 40 px wide, copying each cell's
        /// rectangle Y and height from buttonDictPoint. At this point that dictionary is the last
        /// player's card, and rows line up across columns, so any card gives the same result. It
        /// must run after addPlayersPoints, or the key lookups fail. sum, sumBig and score get no
        /// zone, and the Maxi-only rows are added only for PointYatzy.
        /// </summary>
        private void buttonHelp()
        {
            tempname = "ones";
            buttonDictInfo.Add(tempname, new Button(new Rectangle(70, buttonDictPoint[tempname].rec.Y, 40, buttonDictPoint[tempname].rec.Height)));

            tempname = "twos";
            buttonDictInfo.Add(tempname, new Button(new Rectangle(70, buttonDictPoint[tempname].rec.Y, 40, buttonDictPoint[tempname].rec.Height)));
            
            tempname = "threes";
            buttonDictInfo.Add(tempname, new Button(new Rectangle(70, buttonDictPoint[tempname].rec.Y, 40, buttonDictPoint[tempname].rec.Height)));
            
            tempname = "fours";
            buttonDictInfo.Add(tempname, new Button(new Rectangle(70, buttonDictPoint[tempname].rec.Y, 40, buttonDictPoint[tempname].rec.Height)));
            
            tempname = "fives";
            buttonDictInfo.Add(tempname, new Button(new Rectangle(70, buttonDictPoint[tempname].rec.Y, 40, buttonDictPoint[tempname].rec.Height)));
            
            tempname = "sixes";
            buttonDictInfo.Add(tempname, new Button(new Rectangle(70, buttonDictPoint[tempname].rec.Y, 40, buttonDictPoint[tempname].rec.Height)));
            
            tempname = "bonus";
            buttonDictInfo.Add(tempname, new Button(new Rectangle(70, buttonDictPoint[tempname].rec.Y, 40, buttonDictPoint[tempname].rec.Height)));
            
            tempname = "pair";
            buttonDictInfo.Add(tempname, new Button(new Rectangle(70, buttonDictPoint[tempname].rec.Y, 40, buttonDictPoint[tempname].rec.Height)));
            
            tempname = "twopair";
            buttonDictInfo.Add(tempname, new Button(new Rectangle(70, buttonDictPoint[tempname].rec.Y, 40, buttonDictPoint[tempname].rec.Height)));
            
            if (Player.gameType == GameType.PointYatzy)
            {
                tempname = "threepair";
                buttonDictInfo.Add(tempname,  new Button(new Rectangle( 70,  buttonDictPoint[tempname].rec.Y,  40,  buttonDictPoint[tempname].rec.Height)));
            }

            tempname = "3ofakind";
            buttonDictInfo.Add(tempname, new Button(new Rectangle(70, buttonDictPoint[tempname].rec.Y, 40, buttonDictPoint[tempname].rec.Height)));

            tempname = "4ofakind";
            buttonDictInfo.Add(tempname, new Button(new Rectangle(70, buttonDictPoint[tempname].rec.Y, 40, buttonDictPoint[tempname].rec.Height)));

            if (Player.gameType == GameType.PointYatzy)
            {
                tempname = "5ofakind";
                buttonDictInfo.Add(tempname,  new Button(new Rectangle( 70,  buttonDictPoint[tempname].rec.Y,  40,  buttonDictPoint[tempname].rec.Height)));
            }

            tempname = "smallstraight";
            buttonDictInfo.Add(tempname, new Button(new Rectangle(70, buttonDictPoint[tempname].rec.Y, 40, buttonDictPoint[tempname].rec.Height)));

            tempname = "largestraight";
            buttonDictInfo.Add(tempname, new Button(new Rectangle(70, buttonDictPoint[tempname].rec.Y, 40, buttonDictPoint[tempname].rec.Height)));

            if (Player.gameType == GameType.PointYatzy)
            {
                tempname = "fullstraight";
                buttonDictInfo.Add(tempname, new Button(new Rectangle(70, buttonDictPoint[tempname].rec.Y, 40, buttonDictPoint[tempname].rec.Height)));
            }
            
            tempname = "cabin";
            buttonDictInfo.Add(tempname, new Button(new Rectangle(70, buttonDictPoint[tempname].rec.Y, 40, buttonDictPoint[tempname].rec.Height)));

            if (Player.gameType == GameType.PointYatzy)
            {
                tempname = "house";
                buttonDictInfo.Add(tempname, new Button(new Rectangle(70, buttonDictPoint[tempname].rec.Y, 40, buttonDictPoint[tempname].rec.Height)));
                
                tempname = "tower";
                buttonDictInfo.Add(tempname, new Button(new Rectangle(70, buttonDictPoint[tempname].rec.Y, 40, buttonDictPoint[tempname].rec.Height)));
            }

            tempname = "chance";
            buttonDictInfo.Add(tempname,     new Button(new Rectangle( 70,      buttonDictPoint[tempname].rec.Y,  40,  buttonDictPoint[tempname].rec.Height)));
            
            tempname = "yatzy";
            buttonDictInfo.Add(tempname, new Button(new Rectangle(70, buttonDictPoint[tempname].rec.Y, 40, buttonDictPoint[tempname].rec.Height)));
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // Draws one frame. The trial screen replaces everything; otherwise either a fade stage
            // or the current mode's screen is drawn, then the menu bar and the Settings overlay.
            // The About overlay and the cursor are drawn last in every mode. Everything goes into
            // one sprite batch, so later calls paint over earlier ones.
            graphics.GraphicsDevice.Clear(Color.DarkBlue);
            spriteBatch.Begin();

            Vector2 meny;
            Color color;
            List<Player> Players;

            // Trial screen: the menu image is drawn, then drawn again tinted black at alpha 200,
            // giving a darkened backdrop; the fades below use the same trick with other alphas.
            // Clicks on this screen's buttons are acted on here in Draw, from flags HandleMouse
            // set during Update.
            if (mode == gameMode.registered)
            {
                spriteBatch.Draw(texMenu, new Vector2(0, 0), Color.White);
                spriteBatch.Draw(texMenu, new Vector2(0, 0), new Color(0, 0, 0, 200));

                // The tries sentence is built from three strings placed end to end, each starting
                // where the previous measured width ends; the price line starts 30 px further left
                // on the next row.
                meny = new Vector2(20, 200);
                Vector2 You_have_textSize = fontHeadLine.MeasureString("You have ");
                Vector2 avaibleTries_textSize = fontHeadLine.MeasureString(regTriesLeft);
                spriteBatch.DrawString(fontHeadLine, "You have ", meny, Color.White);
                meny.X += You_have_textSize.X;
                spriteBatch.DrawString(fontHeadLine, regTriesLeft, meny, Color.Yellow);
                meny.X += avaibleTries_textSize.X;
                spriteBatch.DrawString(fontHeadLine, " tries left in this trial version.", meny, Color.White);

                meny.Y += You_have_textSize.Y + 10;
                meny.X -= 30;
                Vector2 Buy_now_for_textSize = fontHeadLine.MeasureString("Buy now for only ");
                spriteBatch.DrawString(fontHeadLine, "Buy now for only ", meny, Color.White);
                meny.X += Buy_now_for_textSize.X;
                spriteBatch.DrawString(fontHeadLine, "12.95$", meny, Color.LightBlue);

                #region Buttons
                /// Draw buttons
                buttonBuyNow.Draw(spriteBatch);
                buttonAlreadyPaid.Draw(spriteBatch);
                /// Click on buttons
                if (buttonBuyNow.Clicking)
                {
                    // Opens the purchase page in a separate browser process; clearing the flag
                    // makes one click open it once.
                    System.Diagnostics.Process.Start("iexplore.exe", "https://www.plimus.com/jsp/buynow.jsp?contractId=YOUR_CONTRACT_ID");
                    buttonBuyNow.Clicking = false;
                }
                if (buttonAlreadyPaid.Clicking)
                {
                    // Already Paid opens the About window, where the code can be typed.
                    mnuAbout = true;
                    buttonAlreadyPaid.Clicking = false;
                }
                #endregion

                #region Maybe Later Button
                /// Maybe Later Button if the trial is not expired
                if (!IsExpired)
                {
                    // When the trial has expired, Maybe Later is neither drawn nor acted on, so
                    // registering is the only way past this screen.
                    buttonMaybeLater.Draw(spriteBatch);
                    if (buttonMaybeLater.Clicking)
                    {
                        mode = gameMode.meny;
                        buttonMaybeLater.Clicking = false;
                    }
                }
                #endregion
            }
            else
            {
                // Fade out of the menu toward the high-score or game-type screen, both of which
                // use texSpelare. There are five 100 ms stages chosen by the remaining swapTime.
                // At 450 ms left the menu is drawn lightly darkened (alpha 50), and at 250 ms left
                // more darkened (alpha 150). Below 100 ms the new background is shown at alpha
                // 150.
                if (swap && (mode == gameMode.HighScore || mode == gameMode.Type))
                {
                    if (swapTime > swapTime_delay - 100)
                    {
                        spriteBatch.Draw(texMenu, new Vector2(0, 0), Color.White);
                        spriteBatch.Draw(texMenu, new Vector2(0, 0), new Color(0, 0, 0, 50));
                    }
                    else if (swapTime > swapTime_delay - 200)
                    {
                        spriteBatch.Draw(texMenu, new Vector2(0, 0), Color.White);
                        spriteBatch.Draw(texMenu, new Vector2(0, 0), new Color(0, 0, 0, 10));
                    }
                    else if (swapTime > swapTime_delay - 300)
                    {
                        spriteBatch.Draw(texMenu, new Vector2(0, 0), Color.White);
                        spriteBatch.Draw(texMenu, new Vector2(0, 0), new Color(0, 0, 0, 150));
                    }
                    else if (swapTime > swapTime_delay - 400)
                    {
                        spriteBatch.Draw(texSpelare, new Vector2(0, 0), Color.White);
                        spriteBatch.Draw(texSpelare, new Vector2(0, 0), new Color(0, 0, 0, 200));
                    }
                    else
                    {
                        spriteBatch.Draw(texSpelare, new Vector2(0, 0), Color.White);
                        spriteBatch.Draw(texSpelare, new Vector2(0, 0), new Color(0, 0, 0, 150));
                    }
                }
                else if (swap)
                {
                    // Any other swap, which is entering the game from the player screen, fades
                    // from texSpelare to the board with the same stage timings.
                    if (swapTime > swapTime_delay - 100)
                    {
                        spriteBatch.Draw(texSpelare, new Vector2(0, 0), Color.White);
                        spriteBatch.Draw(texSpelare, new Vector2(0, 0), new Color(0, 0, 0, 50));
                    }
                    else if (swapTime > swapTime_delay - 200)
                    {
                        spriteBatch.Draw(texSpelare, new Vector2(0, 0), Color.White);
                        spriteBatch.Draw(texSpelare, new Vector2(0, 0), new Color(0, 0, 0, 10));
                    }
                    else if (swapTime > swapTime_delay - 300)
                    {
                        spriteBatch.Draw(texSpelare, new Vector2(0, 0), Color.White);
                        spriteBatch.Draw(texSpelare, new Vector2(0, 0), new Color(0, 0, 0, 150));
                    }
                    else if (swapTime > swapTime_delay - 400)
                    {
                        spriteBatch.Draw(texGameplan, new Vector2(0, 0), Color.White);
                        spriteBatch.Draw(texGameplan, new Vector2(0, 0), new Color(0, 0, 0, 200));
                    }
                    else
                    {
                        spriteBatch.Draw(texGameplan, new Vector2(0, 0), Color.White);
                        spriteBatch.Draw(texGameplan, new Vector2(0, 0), new Color(0, 0, 0, 150));
                    }
                }
                else
                {
                    if (mode == gameMode.meny)
                    {

                        spriteBatch.Draw(texMenu, new Vector2(0, 0), Color.White);

                        foreach (KeyValuePair<string, Button> pair in buttonDictMeny)
                        {
                            pair.Value.Draw(spriteBatch);
                        }
                    }

                    else if (mode == gameMode.HighScore)
                    {
                        // High-score screen: two frames, Yatzy at x 20 and Maxi Yatzy at x 415,
                        // each reading its list from the save file every frame. Rank colours are
                        // gold, silver and burlywood for the top three, green after that.
                        spriteBatch.Draw(texSpelare, new Vector2(0, 0), Color.White);
                        spriteBatch.Draw(texOpacityRam, new Vector2(20, 60), new Color(0, 0, 0, 198));
                        spriteBatch.Draw(texOpacityRam, new Vector2(415, 60), new Color(0, 0, 0, 198));
                        #region HighScore Yatzy
                        textSize = fontHeadLine.MeasureString("Yatzy");

                        spriteBatch.DrawString(fontHeadLine, "Yatzy", new Vector2(texOpacityRam.Width / 2 + 20 - (textSize.X / 2), 60), Color.Blue);

                        if (File.Exists(fileName))
                        {
                            Stream ReadStream = File.OpenRead(fileName);
                            Players = ((Higscore_reg)formatter.Deserialize(ReadStream)).Yatzy;
                            ReadStream.Close();
                            for (int i = 0; i < Players.Count; i++)
                            {
                                if (i == 0) color = Color.Gold;
                                else if (i == 1) color = Color.Silver;
                                else if (i == 2) color = Color.BurlyWood;
                                else color = Color.Green;

                                textSize = fontBigText.MeasureString(Players[i].name);
                                // Rows are 40 px apart from y 120. The name starts at x 30, and
                                // the score is centred at 260 + (frameWidth - 250)/2.
                                spriteBatch.DrawString(fontBigText, "" + (i + 1) + ". " + Players[i].name, new Vector2(30, 120 + (i * 40)), color);
                                textSize = fontBigText.MeasureString(Players[i].GetScore().ToString());
                                spriteBatch.DrawString(fontBigText, "" + Players[i].GetScore(), new Vector2(260 + ((texOpacityRam.Width - 250) / 2) - (textSize.X / 2), 120 + (i * 40)), color);
                            }
                        }
                        #endregion
                        #region HighScore MaxiYatzy
                        textSize = fontHeadLine.MeasureString("Maxi Yatzy");

                        // Same layout for Maxi Yatzy, shifted 395 px to the right.
                        spriteBatch.DrawString(fontHeadLine, "Maxi Yatzy", new Vector2(texOpacityRam.Width / 2 + 415 - (textSize.X / 2), 60), Color.Blue);

                        if (File.Exists(fileName))
                        {
                            Stream ReadStream = File.OpenRead(fileName);
                            Players = ((Higscore_reg)formatter.Deserialize(ReadStream)).MaxiYatzy;
                            ReadStream.Close();
                            for (int i = 0; i < Players.Count; i++)
                            {
                                if (i == 0) color = Color.Gold;
                                else if (i == 1) color = Color.Silver;
                                else if (i == 2) color = Color.BurlyWood;
                                else color = Color.Green;

                                textSize = fontBigText.MeasureString(Players[i].name);
                                spriteBatch.DrawString(fontBigText, "" + (i + 1) + ". " + Players[i].name, new Vector2(425, 120 + (i * 40)), color);
                                textSize = fontBigText.MeasureString(Players[i].GetScore().ToString());
                                spriteBatch.DrawString(fontBigText, "" + Players[i].GetScore(), new Vector2(655 + ((texOpacityRam.Width - 250) / 2) - (textSize.X / 2), 120 + (i * 40)), color);
                            }
                        }
                        #endregion
                    }

                    else if (mode == gameMode.Type)
                    {
                        spriteBatch.Draw(texSpelare, new Vector2(0, 0), Color.White);
                        ButtonTypePointYatzy.Draw(spriteBatch);
                        ButtonTypeYatzy.Draw(spriteBatch);
                    }

                    else if (mode == gameMode.Spelare)
                    {
                        // Player entry screen: the frame at x 210, a text box centred in it at y
                        // 100, and the list of names below.
                        spriteBatch.Draw(texSpelare, new Vector2(0, 0), Color.White);
                        spriteBatch.Draw(texOpacityRam, new Vector2(210, 60), new Color(0, 0, 0, 148));
                        spriteBatch.Draw(textBox, new Vector2(210 + (texOpacityRam.Width / 2) - (textBox.Width / 2), 100), Color.White);


                        #region Keybord-Write
                        // The cursor bar shows only in its blink-on phase and never behind an
                        // overlay. With an empty name, the bar itself is measured so the line
                        // stays vertically centred in the box.
                        if (mark && !Settings && !mnuAbout)
                        {
                            if (playerName.Length != 0) textSize = fontInfo.MeasureString(playerName);
                            else textSize = fontInfo.MeasureString("|");
                            spriteBatch.DrawString(fontInfo, playerName + "|", new Vector2(210 + (texOpacityRam.Width / 2) - (textBox.Width / 2), 100 + (textBox.Height / 2) - textSize.Y / 2), Color.Black);
                        }
                        else
                        {
                            textSize = fontInfo.MeasureString(playerName);
                            spriteBatch.DrawString(fontInfo, playerName, new Vector2(210 + (texOpacityRam.Width / 2) - (textBox.Width / 2), 100 + (textBox.Height / 2) - textSize.Y / 2), Color.Black);
                        }
                        #endregion

                        // Names start at y 240 in classic Yatzy and at 220 otherwise, one every 50
                        // px, each in its player's colour; i stays below 5 because adding stops at
                        // five players.
                        for (int i = 0; i < player.Count; i++)
                        {
                            int change = 220;
                            if (Player.gameType == GameType.Yatzy) change = 240;
                            
                            if (player[i] is Computer)
                            {
                                textSize = fontBigItalicText.MeasureString(player[i].name+"   (com)");
                                spriteBatch.DrawString(fontBigItalicText, player[i].name + "   (com)", new Vector2(210 + (texOpacityRam.Width / 2) - (int)textSize.X / 2, change + (i * 50)), Playercolor[i]);
                            }
                            else
                            {
                                textSize = fontBigText.MeasureString(player[i].name);
                                spriteBatch.DrawString(fontBigText, player[i].name, new Vector2(210 + (texOpacityRam.Width / 2) - (int)textSize.X / 2, change + (i * 50)), Playercolor[i]);
                            }

                        }
                        // Start and Remove
                        ButtonaddPlayer.Draw(spriteBatch);
                        // Computer players can only be added in classic Yatzy; HandleMouse also
                        // skips this button in Maxi Yatzy.
                        if (Player.gameType == GameType.Yatzy)
                        ButtonAddComputer.Draw(spriteBatch);
                        ButtonPlayerRemove.Draw(spriteBatch);
                        ButtonPlayerStart.Draw(spriteBatch);


                    }
                    else if (mode == gameMode.game)
                    {
                        // Board: the shared background plus the type-specific card overlay.
                        spriteBatch.Draw(texGameplan, new Vector2(0, 0), Color.White);
                        if (Player.gameType == GameType.Yatzy)
                            spriteBatch.Draw(texGameplanYatzy, new Vector2(0, 0), Color.White);
                        else
                            spriteBatch.Draw(texGameplanMaxiYatzy, new Vector2(0, 0), Color.White);

                        #region Buttons
                        // Trow Button
                        if (!player[playerTurn].finish)
                        {
                            // The throw button is drawn pressed while rolling or with no throws
                            // left, and not at all once the current player has finished.
                            if (updateDice || player[playerTurn].countThrow == 0)
                            {
                                buttonTrow.Draw(spriteBatch, buttonEvent.Clicked, Color.White);
                            }
                            else
                            {
                                buttonTrow.Draw(spriteBatch);
                            }
                        }
                        #endregion
                        #region Draw Dice
                        // Dice appear only after the first throw of the game. Before the current
                        // player's first throw of the turn, each die gets a black alpha-140 tint
                        // to show it can't be used.
                        if (tarningar[0] != 0)
                        {

                            foreach (KeyValuePair<string, Button> pair in buttonDictDice)
                            {
                                pair.Value.Draw(spriteBatch);
                                if (!playerThrow)
                                {
                                    pair.Value.Draw(spriteBatch, buttonEvent.Tex, new Color(0, 0, 0, 140));
                                }
                                // Hold markers go 20 px above the held dice; these checks sit
                                // inside the per-die loop, so each marker is repainted once per
                                // die.
                                if (hold[0])
                                {
                                    spriteBatch.Draw(texholdDice, new Vector2(buttonDictDice["die1"].position.X, buttonDictDice["die1"].position.Y - 20), Color.White);
                                }
                                if (hold[1])
                                {
                                    spriteBatch.Draw(texholdDice, new Vector2(buttonDictDice["die2"].position.X, buttonDictDice["die2"].position.Y - 20), Color.White);
                                }
                                if (hold[2])
                                {
                                    spriteBatch.Draw(texholdDice, new Vector2(buttonDictDice["die3"].position.X, buttonDictDice["die3"].position.Y - 20), Color.White);
                                }
                                if (hold[3])
                                {
                                    spriteBatch.Draw(texholdDice, new Vector2(buttonDictDice["die4"].position.X, buttonDictDice["die4"].position.Y - 20), Color.White);
                                }
                                if (hold[4])
                                {
                                    spriteBatch.Draw(texholdDice, new Vector2(buttonDictDice["die5"].position.X, buttonDictDice["die5"].position.Y - 20), Color.White);
                                }
                                // hold[5] can only be set through the die6 button, which exists
                                // only in Maxi Yatzy, so this die6 lookup is never reached in
                                // classic games.
                                if (hold[5])
                                {
                                    spriteBatch.Draw(texholdDice, new Vector2(buttonDictDice["die6"].position.X, buttonDictDice["die6"].position.Y - 20), Color.White);
                                }
                            }
                        }
                        #endregion
                        #region Draw Points with values



                        // Every player's column with name tag and values, plus the highlight and
                        // hover preview for the current player.
                        DrawSpelPlanMaxiDice();
                        #endregion




                        // The help popup is drawn after the card so it paints over it.
                        HelpQuickWindow();

                        // Whos turn is it and how many times can player throw
                        spriteBatch.DrawString(font, player[playerTurn].name + " it's yor turn.\nYou have " + player[playerTurn].countThrow.ToString() + " throws left", new Vector2(520, 35), Color.White);
                    }

                    else if (mode == gameMode.End)
                    {
                        // End screen: board and card overlay drawn, then darkened at alpha 128,
                        // with the final cards still shown on top.
                        spriteBatch.Draw(texGameplan, new Vector2(0, 0), Color.White);
                        spriteBatch.Draw(texGameplan, new Vector2(0, 0), new Color(0, 0, 0, 128));

                        if (Player.gameType == GameType.Yatzy)
                        {
                            spriteBatch.Draw(texGameplanYatzy, new Vector2(0, 0), Color.White);
                            spriteBatch.Draw(texGameplanYatzy, new Vector2(0, 0), new Color(0, 0, 0, 128));
                        }
                        else
                        {
                            spriteBatch.Draw(texGameplanMaxiYatzy, new Vector2(0, 0), Color.White);
                            spriteBatch.Draw(texGameplanMaxiYatzy, new Vector2(0, 0), new Color(0, 0, 0, 128));
                        }
                        //EndButtons
                        ButtonPlayAgain.Draw(spriteBatch);
                        ButtonMenu.Draw(spriteBatch);

                        // Tied scores share a rank and no rank numbers are skipped: scores 200,
                        // 180, 180, 150 print ranks 1, 2, 2, 3. lastScore starts at -2, so the
                        // first entry always opens rank 1.
                        int lastScore = -2;
                        int rank = 0;
                        for (int i = 0; i < bestPlayer.Count; i++)
                        {
                            if (lastScore == bestPlayer[i].GetScore() && i > 0)
                            {
                                spriteBatch.DrawString(font, "" + rank + ". " + bestPlayer[i].name + " " + bestPlayer[i].GetScore().ToString() + " points", new Vector2(550, 105 + (i * 40)), Color.White);
                            }
                            else
                            {
                                rank++;
                                lastScore = bestPlayer[i].GetScore();
                                spriteBatch.DrawString(font, "" + rank + ". " + bestPlayer[i].name + " " + lastScore.ToString() + " points", new Vector2(550, 105 + (i * 40)), Color.White);
                            }
                        }
                        DrawSpelPlanMaxiDice();

                    }


                }

                #region Menu Buttons
                // The menu bar is drawn in every mode except the trial screen.
                foreach (KeyValuePair<string, Button> pair in buttonDictMenu)
                {
                    pair.Value.Draw(spriteBatch);
                }
                #endregion

                #region Settings
                if (Settings)
                {
                    // Settings overlay: the panel centred on the viewport at alpha 220, with
                    // slider labels 20 px to the right of their bars.
                    spriteBatch.Draw(texSettings, new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - texSettings.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2 - texSettings.Height / 2), new Color(255, 255, 255, 220));
                    spriteBatch.DrawString(font, "Settings", new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - texSettings.Width / 2 + (texSettings.Width - font.MeasureString("Settings").X) / 2, graphics.GraphicsDevice.Viewport.Height / 2 - texSettings.Height / 2 + 5), Color.White);
                    spriteBatch.DrawString(fontInfo, "Music Volume", new Vector2(sbMusicVolume.rec.X + sbMusicVolume.rec.Width + 20, sbMusicVolume.rec.Y), Color.White);
                    spriteBatch.DrawString(fontInfo, "Game Volume", new Vector2(sbGameVolume.rec.X + sbGameVolume.rec.Width + 20, sbGameVolume.rec.Y), Color.White);
                    sbGameVolume.Draw(spriteBatch);
                    sbMusicVolume.Draw(spriteBatch);
                    ButtonSettingOK.Draw(spriteBatch);
                    ButtonSettingCancel.Draw(spriteBatch);
                }
                #endregion
            }

            #region About
            // The About window is drawn in every mode, trial screen included, and on top of
            // Settings.
            if (mnuAbout)
            {
                /* About Window */
                Vector2 RegCodePosition = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - texSettings.Width / 2 + 5, graphics.GraphicsDevice.Viewport.Height / 2 - texSettings.Height / 2 + 100);
                Vector2 Position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - texSettings.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2 - texSettings.Height / 2);
                spriteBatch.Draw(texSettings, Position, new Color(255, 255, 255, 220));
                spriteBatch.DrawString(font, "About", new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - texSettings.Width / 2 + (texSettings.Width - font.MeasureString("About").X) / 2, graphics.GraphicsDevice.Viewport.Height / 2 - texSettings.Height / 2 + 5), Color.White);
                spriteBatch.DrawString(fontInfo, "Version: 1.00", new Vector2(Position.X, Position.Y + 20), Color.White);
                spriteBatch.DrawString(fontInfo, "A Game By Ixlevan", new Vector2(Position.X, Position.Y + 20 + fontInfo.MeasureString("s").Y + 5), Color.White);
                // The error text goes on a line of its own in red; any other message, such as the
                // activation notice, is drawn in yellow at the code box's position.
                if (message == "Incorrect serial!")
                    spriteBatch.DrawString(fontInfo, message, new Vector2(Position.X, Position.Y + 20 + ((fontInfo.MeasureString("s").Y + 5) * 2)), Color.Red);
                else
                    spriteBatch.DrawString(fontInfo, message, RegCodePosition, Color.Yellow);

                // The code box and Register button exist only while unregistered; after activation
                // the yellow message takes their place.
                if (!registered)
                {
                    #region Keybord-Write
                    spriteBatch.Draw(textBox, RegCodePosition, Color.White);
                    if (mark)
                    {
                        if (regCode.Length != 0) textSize = fontInfo.MeasureString(regCode);
                        else textSize = fontInfo.MeasureString("|");
                        spriteBatch.DrawString(fontInfo, regCode + "|", new Vector2(RegCodePosition.X, RegCodePosition.Y + (textBox.Height / 2) - textSize.Y / 2), Color.Black);
                    }
                    else
                    {
                        textSize = fontInfo.MeasureString(regCode);
                        spriteBatch.DrawString(fontInfo, regCode, new Vector2(RegCodePosition.X, RegCodePosition.Y + (textBox.Height / 2) - textSize.Y / 2), Color.Black);
                    }
                    #endregion
                    ButtonRegister.Draw(spriteBatch);
                }
                ButtonSettingCancel.Draw(spriteBatch);
            }
            #endregion

            #region Mouse
            // Cursor last, so no screen hides it.
            ourMouse.Draw(spriteBatch);
            #endregion

            spriteBatch.End();

            base.Draw(gameTime);
        }

        /// <summary>
        /// Draws each player's score column: a short name tag, the cells, the hover preview for a
        /// human whose turn it is, and every filled value. It reads pointDict with each cell's key,
        /// so each card's pointDict must contain every key of its button dictionary. Filled values
        /// are grey for the row scored last and black otherwise.
        /// </summary>
        void DrawSpelPlanMaxiDice()
        {
            /* Draw Name Of Players Above */
            string name = "";
            for (int i = 0; i < player.Count; i++)
            {
                // Appends characters until index 2 is added, so names are cut to their first three
                // letters: "Player" gives "Pla", and shorter names stay whole.
                for (int tmp = 0; tmp < player[i].name.Length; tmp++)
                {
                    name += player[i].name[tmp];
                    if (tmp > 1)
                    {
                        break;
                    }
                }
                textSize = fontPlayer.MeasureString(name);
                // The tag is centred over the column's ones cell, 32 px above it, in the player's
                // colour.
                spriteBatch.DrawString(fontPlayer, name, new Vector2(buttonListPoint[i]["ones"].position.X + buttonListPoint[i]["ones"].tex.Width / 2 - textSize.X / 2, buttonListPoint[i]["ones"].position.Y - 32), Playercolor[i]);
                name = "";
                foreach (KeyValuePair<string, Button> pair in buttonListPoint[i])
                {
                    // With more than one player, the current player's fillable cells get a yellow
                    // tint; the four total rows keep their normal look.
                    if (player.Count > 1 && i == playerTurn)
                    {
                        if (pair.Key != "sum" && pair.Key != "bonus" && pair.Key != "sumBig" && pair.Key != "score")
                        {
                            pair.Value.Draw(spriteBatch, buttonEvent.Tex, new Color(250, 246, 133));
                        }
                        else
                            pair.Value.Draw(spriteBatch);
                    }
                    else pair.Value.Draw(spriteBatch);

                    // The preview appears only in a human's own column. It is shown in blue-violet
                    // when the row is empty, the dice are thrown and settled, and the rules give a
                    // value other than -1.
                    if (i == playerTurn && !(player[playerTurn] is Computer))
                    {
                        if (pair.Value.Clicking)
                        {
                        }
                        else if (pair.Value.Hovering && playerThrow)
                        {
                            // tempPoint is overwritten by the filled-value code below, so it
                            // carries nothing from one cell to the next.
                            tempPoint = yatzy.point(pair.Key, tarningar);

                            if (tempPoint != -1 && player[playerTurn].gamePlan.pointDict[pair.Key] == -1 && tarningar[0] != 0 && !updateDice)
                            {
                                textSize = font.MeasureString(tempPoint.ToString());
                                spriteBatch.DrawString(font, tempPoint.ToString(), new Vector2(pair.Value.position.X + pair.Value.rec.Width / 2 - textSize.X / 2, pair.Value.position.Y + pair.Value.rec.Height / 2 - textSize.Y / 2 + 1), Color.BlueViolet);
                            }
                        }
                    }
                    if (player[i].gamePlan.pointDict[pair.Key] != -1)
                    {
                        tempPoint = player[i].gamePlan.pointDict[pair.Key];
                        textSize = font.MeasureString(tempPoint.ToString());
                        if (player[i].lastPoint == pair.Key)
                            spriteBatch.DrawString(font, tempPoint.ToString(), new Vector2(pair.Value.position.X + pair.Value.rec.Width / 2 - textSize.X / 2, pair.Value.position.Y + pair.Value.rec.Height / 2 - textSize.Y / 2 + 1), Color.Gray);
                        else
                            spriteBatch.DrawString(font, tempPoint.ToString(), new Vector2(pair.Value.position.X + pair.Value.rec.Width / 2 - textSize.X / 2, pair.Value.position.Y + pair.Value.rec.Height / 2 - textSize.Y / 2 + 1), Color.Black);
                    }
                }
            }
        }

        /// <summary>
        /// For the hovered help zone, draws a translucent black panel with its top-left corner at
        /// the mouse and writes the rule into it: a title on row 1 and the description from row 3
        /// on. The bonus and yatzy texts depend on the game type: 63 for a 50 bonus and 50-point
        /// yatzy in classic, 84 for 100 and 100-point yatzy in Maxi.
        /// </summary>
        void HelpQuickWindow()
        {
            #region Help
            foreach (KeyValuePair<string, Button> pair in buttonDictInfo)
            {
                if (pair.Value.Clicking)
                {
                }
                else if (pair.Value.Hovering)
                {
                    // The panel's corner is the mouse position read by HandleMouse, so the popup
                    // follows the pointer.
                    spriteBatch.Draw(texopacityBlackWindow, new Vector2(mouseState.X, mouseState.Y), new Color(0, 0, 0, 200));


                    #region Info sum
                    if (pair.Key == "ones" || pair.Key == "twos" || pair.Key == "threes" || pair.Key == "fours" || pair.Key == "fives" || pair.Key == "sixes")
                    {
                        DrawTextInTransparntWindow(UppercaseFirst(pair.Key) + ":", 1, font);
                        DrawTextInTransparntWindow("Sum of all " + pair.Key, 3, fontInfo);
                    }
                    #endregion
                    #region Upper end
                    else if (pair.Key == "bonus")
                    {
                        DrawTextInTransparntWindow(UppercaseFirst(pair.Key) + ":", 1, font);
                        DrawTextInTransparntWindow("If your total score from sum", 3, fontInfo);

                        if (Player.gameType == GameType.Yatzy) DrawTextInTransparntWindow("is 63 or better you get 50", 4, fontInfo);
                        else DrawTextInTransparntWindow("is 84 or better you get 100", 4, fontInfo);

                        DrawTextInTransparntWindow("bonus points", 5, fontInfo);
                    }
                    #endregion

                    #region Lower end


                    else if (pair.Key == "pair")
                    {
                        DrawTextInTransparntWindow("Pair:", 1, font);
                        DrawTextInTransparntWindow("Two dices of the same faces", 3, fontInfo);
                    }

                    else if (pair.Key == "twopair")
                    {
                        DrawTextInTransparntWindow("Two Pair:", 1, font);
                        DrawTextInTransparntWindow("Two pairs of different faces", 3, fontInfo);
                    }
                    else if (pair.Key == "threepair")
                    {
                        DrawTextInTransparntWindow("Three Pair:", 1, font);
                        DrawTextInTransparntWindow("Three pairs of different faces", 3, fontInfo);
                    }
                    else if (pair.Key == "3ofakind")
                    {
                        DrawTextInTransparntWindow("3 of a kind:", 1, font);
                        DrawTextInTransparntWindow("Three dices of the same face", 3, fontInfo);
                    }
                    else if (pair.Key == "4ofakind")
                    {
                        DrawTextInTransparntWindow("Four of a kind:", 1, font);
                        DrawTextInTransparntWindow("Four dices of the same face", 3, fontInfo);
                    }
                    else if (pair.Key == "5ofakind")
                    {
                        DrawTextInTransparntWindow("Five of a kind:", 1, font);
                        DrawTextInTransparntWindow("Five dices of the same face", 3, fontInfo);
                    }
                    else if (pair.Key == "smallstraight")
                    {
                        DrawTextInTransparntWindow("Small Straight", 1, font);
                        DrawTextInTransparntWindow("The sequence 1,2,3,4,5", 3, fontInfo);
                    }
                    else if (pair.Key == "largestraight")
                    {
                        DrawTextInTransparntWindow("Large Straight:", 1, font);
                        DrawTextInTransparntWindow("The sequence 2,3,4,5,6", 3, fontInfo);
                    }
                    else if (pair.Key == "fullstraight")
                    {
                        DrawTextInTransparntWindow("Full Straight:", 1, font);
                        DrawTextInTransparntWindow("The sequence 1,2,3,4,5,6", 3, fontInfo);
                    }
                    else if (pair.Key == "cabin")
                    {
                        DrawTextInTransparntWindow(UppercaseFirst(pair.Key) + ":", 1, font);
                        DrawTextInTransparntWindow("A three of a kind plus a pair", 3, fontInfo);
                    }
                    else if (pair.Key == "house")
                    {
                        DrawTextInTransparntWindow(UppercaseFirst(pair.Key) + ":", 1, font);
                        DrawTextInTransparntWindow("Two difference three of a kind", 3, fontInfo);
                    }
                    else if (pair.Key == "tower")
                    {
                        DrawTextInTransparntWindow(UppercaseFirst(pair.Key) + ":", 1, font);
                        DrawTextInTransparntWindow("A four of a kind plus a pair", 3, fontInfo);
                    }
                    else if (pair.Key == "chance")
                    {
                        DrawTextInTransparntWindow(UppercaseFirst(pair.Key) + ":", 1, font);
                        DrawTextInTransparntWindow("The sum of any combination", 3, fontInfo);
                    }
                    else if (pair.Key == "yatzy")
                    {
                        DrawTextInTransparntWindow(UppercaseFirst(pair.Key) + ":", 1, font);
                        DrawTextInTransparntWindow("All dice showing the same face", 3, fontInfo);
                        if (Player.gameType == GameType.Yatzy)
                            DrawTextInTransparntWindow("Score 50 points", 4, fontInfo);
                        else
                            DrawTextInTransparntWindow("Score 100 points", 4, fontInfo);
                    }
                    #endregion
                }
            }
            #endregion
        }
        /// <summary>
        /// Centres text horizontally on the help panel at the mouse position. Row numbers map to
        /// vertical offsets: row 1 (or lower) gives 5 px, and any other row r gives (r - 1) * 20.
        /// So row 3 is 40 px below the mouse and row 5 is 80 px.
        /// </summary>
        void DrawTextInTransparntWindow(string text, int rad, SpriteFont spritefont)
        {
            rad -= 1;
            if (rad < 1) rad = 5;
            else rad *= 20;
            textSize = spritefont.MeasureString(text);
            spriteBatch.DrawString(spritefont, text, new Vector2(mouseState.X + texopacityBlackWindow.Width / 2 - textSize.X / 2, mouseState.Y + rad), new Color(255, 255, 255, 255));
        }
        /// <summary>
        /// Same row layout and centring, but relative to a given origin instead of the mouse.
        /// </summary>
        void DrawTextInTransparntWindow(string text, int rad, SpriteFont spritefont, float X, float Y)
        {
            rad -= 1;
            if (rad < 1) rad = 5;
            else rad *= 20;
            textSize = spritefont.MeasureString(text);
            spriteBatch.DrawString(spritefont, text, new Vector2(X + texopacityBlackWindow.Width / 2 - textSize.X / 2, Y + rad), new Color(255, 255, 255, 255));
        }

        /// <summary>
        /// Feeds the mouse to the buttons of whatever is active: an open Settings or About overlay
        /// takes all input, otherwise the menu bar plus the current mode's buttons. The global
        /// clickLock lets buttons see a press on its first frame and then blocks all updates until
        /// release. So holding the button fires nothing further, and dragging onto another button
        /// triggers nothing. In game mode only the current player's card is fed, through
        /// buttonDictPoint.
        /// </summary>
        void HandleMouse()
        {
            mouseState = Mouse.GetState();

            // The latch clears before buttons are updated, so the frame on which the button comes
            // up still updates hover state.
            if (mouseState.LeftButton != ButtonState.Pressed)
            {
                clickLock = false;
            }

            if (!clickLock)
            {
                if (Settings)
                {
                    sbGameVolume.mouseUpdate(ourMouse);
                    sbMusicVolume.mouseUpdate(ourMouse);
                    ButtonSettingCancel.mouseUpdate(ourMouse);
                    ButtonSettingOK.mouseUpdate(ourMouse);
                }
                else if (mnuAbout)
                {
                    ButtonSettingCancel.mouseUpdate(ourMouse);
                    ButtonSettingOK.mouseUpdate(ourMouse);
                    ButtonRegister.mouseUpdate(ourMouse);
                }
                else
                {
                    // The menu bar is not drawn on the trial screen and does not lead past it.
                    if (mode != gameMode.registered)
                    foreach (KeyValuePair<string, Button> pair in buttonDictMenu)
                    {
                        pair.Value.mouseUpdate(ourMouse);
                    }
                    if (mode == gameMode.registered)
                    {
                        // Maybe Later is fed input even after expiry; Draw ignores its click then.
                        buttonBuyNow.mouseUpdate(ourMouse);
                        buttonAlreadyPaid.mouseUpdate(ourMouse);
                        buttonMaybeLater.mouseUpdate(ourMouse);
                    }
                    if (mode == gameMode.meny)
                    {
                        foreach (KeyValuePair<string, Button> pair in buttonDictMeny)
                        {
                            pair.Value.mouseUpdate(ourMouse);
                        }
                    }
                    else if (mode == gameMode.Type)
                    {
                        ButtonTypePointYatzy.mouseUpdate(ourMouse);
                        ButtonTypeYatzy.mouseUpdate(ourMouse);
                    }
                    else if (mode == gameMode.Spelare)
                    {
                        ButtonaddPlayer.mouseUpdate(ourMouse);
                        if(Player.gameType == GameType.Yatzy)
                        ButtonAddComputer.mouseUpdate(ourMouse);
                        ButtonPlayerStart.mouseUpdate(ourMouse);
                        ButtonPlayerRemove.mouseUpdate(ourMouse);
                    }
                    else if (mode == gameMode.game)
                    {
                        // During a Computer turn the throw button gets no input; dice and cells
                        // still do, but the computer branch of Update never reads them.
                        if (!AILock) buttonTrow.mouseUpdate(ourMouse);
                        foreach (KeyValuePair<string, Button> pair in buttonDictDice)
                        {
                            pair.Value.mouseUpdate(ourMouse);
                        }
                        foreach (KeyValuePair<string, Button> pair in buttonDictPoint)
                        {
                            pair.Value.mouseUpdate(ourMouse);
                        }
                        foreach (KeyValuePair<string, Button> pair in buttonDictInfo)
                        {
                            pair.Value.mouseUpdate(ourMouse);
                        }
                    }
                    else if (mode == gameMode.End)
                    {
                        ButtonPlayAgain.mouseUpdate(ourMouse);
                        ButtonMenu.mouseUpdate(ourMouse);
                    }
                }
            }
            // Set after the updates, so the first pressed frame is delivered and later pressed
            // frames are not.
            if (mouseState.LeftButton == ButtonState.Pressed)
            {
                clickLock = true;
            }
        }
        /// <summary>
        /// "ones" gives "Ones"; null or empty gives an empty string.
        /// </summary>
        private static string UppercaseFirst(string s)
        {
            // Check for empty string.
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            // Return char and concat substring.
            return char.ToUpper(s[0]) + s.Substring(1);
        }
        /// <summary>
        /// Edits text by reference from the keyboard, once per frame for whichever field is active.
        /// It also drives the shared cursor blink state (mark), tracks LeftShift, handles Backspace
        /// with auto-repeat, and appends space, digits and letters on new presses while the text is
        /// under antalTecken characters.
        /// </summary>
        private void UpdateInput(GameTime gameTime, ref string text)
        {
            // The states rotate on every call. The player screen calls this only while About is
            // closed, so at most one call runs per frame and new presses are not lost.
            oldKeyboardState = currentKeyboardState;
            currentKeyboardState = Keyboard.GetState();
            Keys[] pressedKeys = currentKeyboardState.GetPressedKeys();

            #region Blinking Cursor
            // The cursor blinks every 500 ms while no key is down and is hidden while typing;
            // after keys are released it reappears 500 ms later.
            if (pressedKeys.Length == 0)
            {
                if ((aliveTime -= gameTime.ElapsedGameTime.Milliseconds) < 0)
                {
                    if (mark) mark = false;
                    else mark = true;
                    aliveTime = aliveTimeC;
                }
            }
            else
            {
                mark = false;
                aliveTime = aliveTimeC;
            }
            #endregion

            #region Set LeftShift On/Off
            // Stops at LeftShift, so Shift wins over any key listed before it. With no keys down
            // the loop doesn't run and the previous value stays.
            foreach (Keys key in pressedKeys)
            {
                if (key == Keys.LeftShift)
                {
                    inputBigLetters = true;
                    break;
                }
                else
                {
                    inputBigLetters = false;
                }
            }
            #endregion

            foreach (Keys key in pressedKeys)
            {
                // A fresh Backspace press deletes one character and arms a 500 ms wait; holding it
                // then deletes one more every 100 ms. Held for about 800 ms, it deletes roughly
                // five characters: at 0, ~500, ~600, ~700 and ~800 ms.
                if (oldKeyboardState.IsKeyUp(key) && key == Keys.Back)
                {
                    if (text.Length != 0)
                    {
                        text = text.Remove(text.Length - 1, 1);
                        textBackTime = 500;
                    }
                }
                else if (key == Keys.Back)
                {
                    textBackTime -= gameTime.ElapsedGameTime.Milliseconds;
                    if (text.Length != 0 && textBackTime < 0)
                    {
                        text = text.Remove(text.Length - 1, 1);
                        textBackTime = 100;
                    }
                }
                else
                {
                    textBackTime = -1;
                }


                // Only new presses add characters, and nothing is added once the text has 13
                // characters; Backspace above works at any length.
                if (oldKeyboardState.IsKeyUp(key))
                {
                    if (text.Length < antalTecken)
                    {
                        switch (key)
                        {
                            case Keys.Space: text = text.Insert(text.Length, " "); break;
                            case Keys.D0: text += "0"; break;
                            case Keys.D1: text += "1"; break;
                            case Keys.D2: text += "2"; break;
                            case Keys.D3: text += "3"; break;
                            case Keys.D4: text += "4"; break;
                            case Keys.D5: text += "5"; break;
                            case Keys.D6: text += "6"; break;
                            case Keys.D7: text += "7"; break;
                            case Keys.D8: text += "8"; break;
                            case Keys.D9: text += "9"; break;
                        }

                        // A key whose name is a single character with a code from 65 to 90, that
                        // is A to Z, is appended as a letter. Digit keys are named D0 to D9 and
                        // are handled by the switch above. Example: A with LeftShift adds "A",
                        // without it adds "a".
                        if (key.ToString().Length == 1)
                        {
                            if (Convert.ToChar(key.ToString()) > 64 && Convert.ToChar(key.ToString()) < 91)
                            {
                                if (inputBigLetters) text += key.ToString();
                                else text += key.ToString().ToLower();
                            }
                        }
                    }
                }
            }
        }

    }
}
