// Stand-in for the PinkieControls ButtonXP control library (an outside control library that no
// package registry serves). Only the members the forms' designer code sets are here; the button
// draws and behaves as a plain Windows Forms Button.
namespace PinkieControls
{
    public class ButtonXP : System.Windows.Forms.Button
    {
        public enum Schemes
        {
            Blue
        }

        private bool m_bDefaultScheme;
        private string m_strHint = "";
        private Schemes m_eScheme = Schemes.Blue;

        public bool DefaultScheme
        {
            get { return m_bDefaultScheme; }
            set { m_bDefaultScheme = value; }
        }

        public string Hint
        {
            get { return m_strHint; }
            set { m_strHint = value; }
        }

        public Schemes Scheme
        {
            get { return m_eScheme; }
            set { m_eScheme = value; }
        }
    }
}
