/*
 * Holds two strings and an integer distance as plain read-write properties; nothing checks the
 * values or links them to each other.
 */
namespace Lorrorel
{
    public class DistanceElement
    {
        private string m_Symbol1;

        public string Symbol1
        {
            get { return m_Symbol1; }
            set { m_Symbol1 = value; }
        }
        private string m_Symbol2;

        public string Symbol2
        {
            get { return m_Symbol2; }
            set { m_Symbol2 = value; }
        }
        private int m_Distance;

        public int Distance
        {
            get { return m_Distance; }
            set { m_Distance = value; }
        }
    }
}
