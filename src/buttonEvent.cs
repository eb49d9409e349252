namespace YatzyXNA
{
    // Different events to a button.
    enum buttonEvent   { Tex, Hovering, Clicked }
}
