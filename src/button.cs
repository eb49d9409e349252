/*
 * Mouse-driven UI controls for an XNA screen. Controller keeps a hit rectangle, and in mouseUpdate
 * it asks a MouseHandler whether the cursor is inside it to set Hovering, and sets Clicking while
 * the left button is held there. Button draws one of three textures by those flags and plays its
 * hover or click sound once per state change. ButtonText draws a string instead, and Scrollbar
 * fills a bar toward the cursor while dragged and steps its value through two edge buttons. Draw
 * reads the flags, so mouseUpdate should run first each frame, after MouseHandler.Update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace YatzyXNA
{
    class Controller
    {
        /// <summary>
        /// Shared by every control. Each button divides them by its own integer divisor, so volume
        /// 1.0 with a divisor of 2 plays at 0.5.
        /// </summary>
        public static float volumeHovering = 1.0f;
        public static float volumeClick = 1.0f;
        public MouseState mouseState;
        public bool Clicking;
        public bool Hovering;
        public Rectangle rec;

        public virtual void mouseUpdate(MouseHandler ourMouse)
        {
            mouseState = Mouse.GetState();

            if (ourMouse.ButtonClick(this))
                Hovering = true;
            else
                Hovering = false;

            // Clicking stays true on every frame the button is held, not only on the frame it is
            // pressed.
            if (mouseState.LeftButton == ButtonState.Pressed && Hovering)
                Clicking = true;
            else
                Clicking = false;
        }
    }

    class Button : Controller
    {
        // Positionen där knappen ska hamna
        public Vector2 position;
        // Den knapp texturen (bild) som knappen ska använda
        public Texture2D tex;
        private Texture2D texHovering;
        private Texture2D texClicking;
        public bool clickLock = false;

        /// <summary>
        /// Sounds stay null until set, and null sounds are skipped. The two bools let Draw play
        /// each sound once per hover or click rather than on every frame.
        /// </summary>
        private SoundEffect soundHovering = null;
        private bool isSoundHovering = false;
        private SoundEffect soundClick = null;
        private bool isSoundClicking = false;
        private int soundVolymeH = 1;
        private int soundVolymeC = 1;

        public Button(Vector2 position, Texture2D tex)
        {
            this.position = position;
            this.tex = tex;
        }

        public Button(Vector2 position, Rectangle rec, Texture2D tex, Texture2D texHovering, Texture2D texClicking)
        {
            this.rec = rec;
            this.tex = tex;
            this.texClicking = texClicking;
            this.texHovering = texHovering;
            this.position = position;
        }
        /// <summary>
        /// A texture-free hit area: Draw shows nothing, but Hovering and Clicking still work from
        /// rec.
        /// </summary>
        public Button(Rectangle rec)
        {
            this.rec = rec;
            tex = null;
            texClicking = null;
            texHovering = null;
            position = new Vector2(0, 0);
        }
        /// <summary>
        /// Sizes the hit area from tex, which therefore must not be null.
        /// </summary>
        public Button(Vector2 position, Texture2D tex, Texture2D texHovering, Texture2D texClicking)
        {
            rec.X = (int)position.X;
            rec.Y = (int)position.Y;
            rec.Width = tex.Width;
            rec.Height = tex.Height;
            this.tex = tex;
            this.texClicking = texClicking;
            this.texHovering = texHovering;
            this.position = position;
        }
        public virtual void Draw(SpriteBatch batch)
        {
            // Clicking takes precedence over Hovering, which takes precedence over the plain
            // texture; a missing texture falls through to the next choice.
            if (texClicking != null && Clicking)
            {
                batch.Draw(texClicking, position, Color.White);
            }
            else if (texHovering != null && Hovering)
            {
                batch.Draw(texHovering, position, Color.White);
            }
            else if (tex != null)
            {
                batch.Draw(tex, position, Color.White);
            }
            if (Clicking)
            {
                if (soundClick != null && !isSoundClicking)
                {
                    soundClick.Play(volumeClick / soundVolymeC, 0, 0);
                    // Set so that holding the button plays the click sound only once.
                    isSoundClicking = true;
                }
            }
            else if (Hovering)
            {
                if (soundHovering != null && !isSoundHovering)
                {
                    soundHovering.Play(volumeHovering / soundVolymeH, 0, 0);
                    isSoundHovering = true;
                }
                // Releasing while still over the button re-arms the click sound; the hover sound
                // is re-armed only once the cursor leaves.
                isSoundClicking = false;
            }
            else
            {
                if (isSoundHovering)
                    isSoundHovering = false;
                if (isSoundClicking)
                    isSoundClicking = false;
            }
        }

        /// <summary>
        /// Draws by an externally given state and tint instead of the mouse flags, and plays no
        /// sound.
        /// </summary>
        public void Draw(SpriteBatch batch, buttonEvent be, Color color)
        {
            if (texClicking != null && be == buttonEvent.Clicked)
            {
                batch.Draw(texClicking, position, color);
            }
            else if (texHovering != null && be == buttonEvent.Hovering)
            {
                batch.Draw(texHovering, position, color);
            }
            else if (tex != null)
            {
                batch.Draw(tex, position, color);
            }
        }

        public void setSoundHovering(SoundEffect s, int soundVolyme)
        {
            soundHovering = s;
            soundVolymeH = soundVolyme;
        }

        public void setSoundClick(SoundEffect s, int soundVolyme)
        {
            soundClick = s;
            soundVolymeC = soundVolyme;
        }

        /// <summary>
        /// Plays immediately, whatever the state, with the same volume rule as Draw.
        /// </summary>
        public void PlaySoundClick()
        {
            if (soundClick != null)
            {
                soundClick.Play(volumeClick / soundVolymeC, 0, 0);
            }
        }

        public void PlaySoundHovering()
        {
            if (soundHovering != null)
            {
                soundHovering.Play(volumeHovering / soundVolymeH, 0, 0);
            }
        }
    }

    class ButtonText : Button
    {
        public Color colorHovering;
        string text;
        SpriteFont font;
        public Color color = Color.White;
        

        /// <summary>
        /// The hit area is the measured text width and 70% of its height.
        /// </summary>
        public ButtonText(Vector2 pos, string text, SpriteFont font,Color Hoveringcolor)
            : base(new Rectangle((int)pos.X, (int)pos.Y, (int)font.MeasureString(text).X, (int)(font.MeasureString(text).Y * 0.7)))
        {
            position.X = pos.X;
            position.Y = pos.Y;
            this.text = text;
            this.font = font;
            colorHovering = Hoveringcolor;

        }

        /// <summary>
        /// Draws at the corner of rec, which the constructor sets equal to position.
        /// </summary>
        public override void Draw(SpriteBatch batch)
        {
            if (Hovering)
            {
                batch.DrawString(font, text, new Vector2(rec.X,rec.Y), colorHovering);
            }
            else
            {
                batch.DrawString(font, text,new Vector2( rec.X,rec.Y), color);
            }
        }
    }

    class Scrollbar : Controller
    {
        Texture2D texStart;
        Texture2D texEnd;
        Texture2D tex;
        Texture2D texNew;

        int length;
        Button cmdMin;
        Button cmdMax;
        /// <summary>
        /// Fill amount in pixels from the bar's left edge; Draw keeps it between 0 and length.
        /// </summary>
        public int value = 0;
            
        public Scrollbar(Vector2 pos, int length, int value,Texture2D ScrollbarS, Texture2D ScrollbarE, Texture2D Scrollbar,Texture2D ScrollbarM)
        {     
            this.length = length;
            this.value = value;

            texStart = ScrollbarS;
            texEnd = ScrollbarE;
            tex = Scrollbar;
            texNew = ScrollbarM;
            rec.X = (int)pos.X;
            rec.Y = (int)pos.Y;
            rec.Width = length;
            rec.Height = Scrollbar.Height;      

            // The end buttons sit just outside the bar on the left and right, sized by their
            // end-cap textures. They act only as hit areas, and the caps drawn in Draw sit at the
            // same places.
            cmdMin = new Button(new Vector2(rec.X-texStart.Width,rec.Y),texStart,texStart,texStart);
            cmdMax = new Button(new Vector2(rec.Right,rec.Y), texEnd,texEnd,texEnd);
        }

        public float ValuetoFloat()
        {
            // Divides by 100, so value 50 gives 0.5.
            return value/100f;
        }
        
        public void Draw(SpriteBatch batch)
        {
            if (Clicking)
            {
                batch.Draw(texStart, new Vector2(rec.X - texStart.Width, rec.Y), Color.White);
                batch.Draw(texEnd, new Vector2(rec.Right, rec.Y), Color.White);
                // Fills one pixel per step up to the cursor and sets value to the last index: with
                // rec.X at 100 and the cursor at 150, the loop fills 0 to 49 and value ends at 49.
                for (int i = 0; i < Mouse.GetState().X - rec.X; i++)
                {
                    if (!(Mouse.GetState().X > rec.Right))
                    {
                        batch.Draw(texNew, new Vector2(rec.X + i, rec.Y), Color.White);
                        value = i;
                    }
                    else
                    {
                        for (int j = 0; j < length; j++)
                        {
                            batch.Draw(texNew, new Vector2(rec.X + j, rec.Y), Color.White);
                            value = length;
                        }
                    }
                }
                // The unfilled track is drawn from value to the end of the bar.
                for (int i = value; i < length; i++)
                    batch.Draw(tex, new Vector2(rec.X + i, rec.Y), Color.White);
            }
            else
            {
                // At rest the full track is drawn first, and the fill is then drawn over its first
                // value pixels.
                batch.Draw(texStart, new Vector2(rec.X-texStart.Width,rec.Y), Color.White);
                batch.Draw(texEnd, new Vector2(rec.Right,rec.Y), Color.White);
                for(int i = 0; i<length;i++)
                    batch.Draw(tex, new Vector2(rec.X+i,rec.Y), Color.White);
                for(int i = 0; i<value; i++)
                    batch.Draw(texNew, new Vector2(rec.X+i,rec.Y), Color.White);
            }
            // Each frame an end button is held moves value by one, stopping at length or at 0.
            if (cmdMax.Clicking)
            {
                if (value == length)
                    value = length;
                else
                    value++;
            }
            if (cmdMin.Clicking)
            {
                if (value < 1)
                    value = 0;
                else
                    value--;
            }
        }

        /// <summary>
        /// Updates the end buttons too, so their Clicking flags are current when Draw reads them.
        /// </summary>
        public override void mouseUpdate(MouseHandler ourMouse)
        {
            base.mouseUpdate(ourMouse);
            cmdMax.mouseUpdate(ourMouse);
            cmdMin.mouseUpdate(ourMouse);
        }
    }
}
