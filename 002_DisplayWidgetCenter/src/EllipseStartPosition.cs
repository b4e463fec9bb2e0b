namespace DisplayWidgetCenter
{
    // Where one ellipse of a loading spinner starts (its centre, in the spinner's coordinates)
    public class EllipseStartPosition
    {
        public float Left { get; set; }
        public float Top { get; set; }
    }
}
