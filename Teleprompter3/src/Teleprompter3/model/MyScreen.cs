namespace Teleprompter3.model
{
    /// <summary>
    /// A display adapter with its current mode, as EnumDevices reads it.
    /// </summary>
    public class MyScreen
    {
        public MyScreen(string name, int width, int height, short orientation, short paperLength)
        {
            Name = name;
            Width = width;
            Height = height;
            Orientation = orientation;
            PaperLength = paperLength;
        }

        public string Name { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public short Orientation { get; private set; }
        public short PaperLength { get; private set; }
    }
}
