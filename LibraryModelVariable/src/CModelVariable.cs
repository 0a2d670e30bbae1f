/*
 * Holds a name and a label as plain strings, which the properties read and write with no checks.
 */
namespace LibraryModelVariable
{
    public class CModelVariable
    {
        /// <summary>
        /// Both fields stay null until assigned, since nothing initializes them.
        /// </summary>
        private string m_Name;
        private string m_Label;

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Label
        {
            get { return m_Label; }
            set { m_Label = value; }
        }
    }
}
