/*
 * Describes one entry by name, character count and a visibility flag, each a plain property over
 * its own field.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    public class QtxmList
    {
        private string m_Name;

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// Not range-checked here, so any int is kept; it starts at zero.
        /// </summary>
        private int m_CharCount;

        public int CharCount
        {
            get { return m_CharCount; }
            set { m_CharCount = value; }
        }

        /// <summary>
        /// Starts as false until set.
        /// </summary>
        private bool m_Visible;

        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; }
        }

    }

}
