// Own code no part holds (the MIS framework), written from 011's calls: the client screen size a
// page reads from the browser's cookies.
namespace Alvorio.MisBizLogic2.BL
{
    public class Screen
    {
        public int Height;
        public int Width;
    }
}
