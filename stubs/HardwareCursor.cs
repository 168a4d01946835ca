// Stand-in for the HardwareCursor native plug-in (an OS cursor set from an image): nothing is shown; it remembers
// each cursor's image file and which cursor is active.
namespace HardwareCursor
{
    public class Cursor
    {
        // The cursor the game made active last.
        public static Cursor Active { get; private set; }

        public string ImageFile { get; private set; }

        public static Cursor Create(string folder)
        {
            return new Cursor();
        }

        public void InitFromMemory(byte[] image, float hotspotX, float hotspotY)
        {
        }

        public void InitFromFile(string file, float hotspotX, float hotspotY)
        {
            ImageFile = file;
        }

        public void SetActive()
        {
            Active = this;
        }
    }
}
