using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;
using YatzyXNA;

// Game1 reads and writes HighScore.dat and settings.ini in the working folder, and Player.gameType
// is shared: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace YatzyXNA.Tests
{
    /// <summary>
    /// Game1 as the program runs it, started in a working folder of its own, with its private state
    /// read and set the way the mouse and the keyboard would set it.
    /// </summary>
    class TestGame : Game1
    {
        public Color[] Screen;
        public bool Capture;

        // A frame is then one Update and one Draw, however long the test took between frames.
        public TestGame() { IsFixedTimeStep = false; }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "yatzy-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Starts the game in folder (a new empty one by default) and runs its first frame.</summary>
        public static TestGame Start(string folder = null)
        {
            Directory.SetCurrentDirectory(folder ?? NewFolder());
            TestGame game = new TestGame();
            game.RunOneFrame();
            // The real pointer rests in a corner where no button is, so that it hovers none.
            Mouse.SetPosition(795, 595);
            game.RunOneFrame();
            return game;
        }

        /// <summary>Starts the game and leaves the trial screen by Maybe Later.</summary>
        public static TestGame StartAtMenu(string folder = null)
        {
            TestGame game = Start(folder);
            game.Click(game.Get<Button>("buttonMaybeLater"));
            return game;
        }

        static FieldInfo Field(string name)
        {
            return typeof(Game1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }

        public T Get<T>(string name) { return (T)Field(name).GetValue(this); }
        public void Set(string name, object value) { Field(name).SetValue(this, value); }
        public string Mode { get { return Get<object>("mode").ToString(); } }

        /// <summary>
        /// Run after each Update, before Draw: HandleMouse, at the end of Update, sets the buttons
        /// from the real mouse, so what a test sets must be set again after it.
        /// </summary>
        public Action AfterUpdate;

        /// <summary>
        /// The mouse pressed on the button: HandleMouse sets Clicking at the end of one Update, that
        /// frame's Draw and the next Update see it; then it is released.
        /// </summary>
        public void Click(Controller button)
        {
            AfterUpdate = () => button.Clicking = true;
            RunOneFrame();
            AfterUpdate = null;
            RunOneFrame();
            button.Clicking = false;
        }

        public void Click(string field) { Click(Get<Controller>(field)); }

        /// <summary>One frame with the mouse over the button, at x, y.</summary>
        public void Hover(Controller button, int x = 0, int y = 0)
        {
            AfterUpdate = () =>
            {
                button.Hovering = true;
                Set("mouseState", new MouseState(x, y, 0, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released));
            };
            RunOneFrame();
            AfterUpdate = null;
        }

        /// <summary>One Update that lasts ms milliseconds, as the game loop calls it.</summary>
        public void Step(int ms = 600)
        {
            Update(new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(ms)));
        }

        protected override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            if (AfterUpdate != null) AfterUpdate();
        }

        protected override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
            if (Capture)
            {
                Screen = new Color[GraphicsDevice.PresentationParameters.BackBufferWidth * GraphicsDevice.PresentationParameters.BackBufferHeight];
                GraphicsDevice.GetBackBufferData(Screen);
            }
        }

        /// <summary>Reads HighScore.dat in the working folder, lets edit change it and writes it back.</summary>
        public static Higscore_reg Save(Action<Higscore_reg> edit = null)
        {
            Higscore_reg save;
            BinaryFormatter formatter = new BinaryFormatter();
            using (Stream read = File.OpenRead("HighScore.dat")) save = (Higscore_reg)formatter.Deserialize(read);
            if (edit != null)
            {
                edit(save);
                using (Stream write = File.Create("HighScore.dat")) formatter.Serialize(write, save);
            }
            return save;
        }
    }
}
