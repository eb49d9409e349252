/*
 * Tracks the cursor for the controls. Update copies the mouse position into pos, Draw renders the
 * cursor texture there, and ButtonClick tests a Controller's rectangle against that stored
 * position, so Update must run before the controls call mouseUpdate.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace YatzyXNA
{
    class MouseHandler
    {
        //mousens position och textur
        private Vector2 pos;
        private Texture2D tex;
        private MouseState mouseState;

        public MouseHandler(Vector2 pos, Texture2D tex)
        {
            this.pos = pos;
            this.tex = tex;
        }
        public void Update()
        {
            //uppdatera mouse
            mouseState = Mouse.GetState();
            //uppdatera positionen för muspekaren
            pos.X = mouseState.X;
            pos.Y = mouseState.Y;
        }
        
        public void Draw(SpriteBatch batch)
        {
            //rita muspekaren
            batch.Draw(tex, pos, Color.White);
        }

        public bool ButtonClick(Controller b)
        {
            // Left and top edges count as inside, right and bottom edges as outside: X 100 with
            // width 50 matches 100 to 149.
            if (pos.X >= b.rec.X && pos.X < b.rec.X + b.rec.Width && pos.Y >= b.rec.Y && pos.Y < b.rec.Y + b.rec.Height)
                return true;
            else
                return false;
        }
    }
}
