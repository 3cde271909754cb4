// Stand-in for AxSHDocVw, the ActiveX wrapper of the Internet Explorer browser control, which
// exists only on Windows. The main form declares a field of this type and uses no member, so a
// plain Control is enough.
namespace AxSHDocVw
{
    public class AxWebBrowser : System.Windows.Forms.Control
    {
    }
}
