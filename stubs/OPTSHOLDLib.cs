// Stand-in for OPTSHOLDLib, the COM interop assembly of the HTML dialog-helper control, which
// exists only on Windows. Declarations only: the interfaces AxHtmlDlgHelper casts the control to
// and calls, one method of each name (the wrapper looks them up with GetMethod).
namespace OPTSHOLDLib
{
    public interface IHtmlFontNamesCollection
    {
    }

    public interface IHtmlDlgHelper2
    {
        object document { get; }
        IHtmlFontNamesCollection fonts { get; }
        string openfiledlg(object initFile, object initDir, object filter, object title);
        string savefiledlg(object initFile, object initDir, object filter, object title);
        int choosecolordlg(object initColor);
        int getCharset(string fontName);
        string openfiledlgex(object initFile, object initDir, object filter, object initFilterIndex, object title);
    }
}
