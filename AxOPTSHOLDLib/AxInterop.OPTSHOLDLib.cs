/*
 * Hosts a COM dialog-helper ActiveX control as a Windows Forms control and exposes its properties
 * and methods as .NET members. Each member first checks the interface pointer captured by
 * AttachInterfaces and throws InvalidActiveXStateException while it is null; otherwise it forwards
 * the call to that interface. AxHost calls AttachInterfaces once the underlying control exists, so
 * members are usable only after that point. The parameterless overloads reach the same COM methods
 * through reflection, passing Missing.Value for every argument so all optional parameters are
 * treated as omitted.
 */
namespace AxOPTSHOLDLib {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// The class id in this attribute and the string passed to the base constructor name the same
    /// COM class, and AxHost creates the control from it, so the two must change together.
    /// </summary>
    [AxHost.ClsidAttribute("{3050f4e1-98b5-11cf-bb82-00aa00bdce0b}")]
    [DesignTimeVisibleAttribute(true)]
    public class AxHtmlDlgHelper : AxHost {
        
        /// <summary>
        /// Typed interface pointer set by AttachInterfaces; it stays null before the control is
        /// created, or if obtaining or casting the control object throws.
        /// </summary>
        private OPTSHOLDLib.IHtmlDlgHelper2 ocx;
        
        public AxHtmlDlgHelper() : 
                base("3050f4e1-98b5-11cf-bb82-00aa00bdce0b") {
        }
        
        /// <summary>
        /// DispId 1 ties this property to the COM dispatch member; hidden serialization keeps the
        /// designer from writing it into form code.
        /// </summary>
        [DispId(1)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object document {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("document", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.document;
            }
        }
        
        /// <summary>
        /// Hidden from the property grid; the getter hands back the control's font-name collection
        /// object directly, without wrapping it.
        /// </summary>
        [Browsable(false)]
        [DispId(6)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual OPTSHOLDLib.IHtmlFontNamesCollection fonts {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("fonts", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.fonts;
            }
        }
        
        /// <summary>
        /// Builds four Missing.Value arguments and invokes openfiledlg on the interface through
        /// reflection, so the COM method sees every optional parameter as omitted and uses its own
        /// defaults; the returned object is cast straight to string.
        /// </summary>
        public virtual string openfiledlg() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("openfiledlg", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[4];
            paramsArray[0] = System.Reflection.Missing.Value;
            paramsArray[1] = System.Reflection.Missing.Value;
            paramsArray[2] = System.Reflection.Missing.Value;
            paramsArray[3] = System.Reflection.Missing.Value;
            object[] var_parameters = paramsArray;
            System.Type var_type = typeof(OPTSHOLDLib.IHtmlDlgHelper2);
            System.Reflection.MethodInfo var_method = var_type.GetMethod("openfiledlg");
            string var_returnItem = ((string)(var_method.Invoke(this.ocx, var_parameters)));
            return var_returnItem;
        }
        
        /// <summary>
        /// Arguments are typed object so any variant-compatible value, or Missing.Value for a
        /// single omitted parameter, can be passed through unchanged.
        /// </summary>
        public virtual string openfiledlg(object initFile, object initDir, object filter, object title) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("openfiledlg", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnItem = this.ocx.openfiledlg(initFile, initDir, filter, title);
            return returnItem;
        }
        
        /// <summary>
        /// Follows the same reflection pattern as the parameterless openfiledlg, with four omitted
        /// arguments.
        /// </summary>
        public virtual string savefiledlg() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("savefiledlg", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[4];
            paramsArray[0] = System.Reflection.Missing.Value;
            paramsArray[1] = System.Reflection.Missing.Value;
            paramsArray[2] = System.Reflection.Missing.Value;
            paramsArray[3] = System.Reflection.Missing.Value;
            object[] var_parameters = paramsArray;
            System.Type var_type = typeof(OPTSHOLDLib.IHtmlDlgHelper2);
            System.Reflection.MethodInfo var_method = var_type.GetMethod("savefiledlg");
            string var_returnItem = ((string)(var_method.Invoke(this.ocx, var_parameters)));
            return var_returnItem;
        }
        
        /// <summary>
        /// Forwards all four arguments to savefiledlg on the interface, in the same order as
        /// openfiledlg.
        /// </summary>
        public virtual string savefiledlg(object initFile, object initDir, object filter, object title) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("savefiledlg", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnItem = this.ocx.savefiledlg(initFile, initDir, filter, title);
            return returnItem;
        }
        
        /// <summary>
        /// Only one optional argument exists here, so the array holds a single Missing.Value; the
        /// boxed result is unboxed to int.
        /// </summary>
        public virtual int choosecolordlg() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("choosecolordlg", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[1];
            paramsArray[0] = System.Reflection.Missing.Value;
            object[] var_parameters = paramsArray;
            System.Type var_type = typeof(OPTSHOLDLib.IHtmlDlgHelper2);
            System.Reflection.MethodInfo var_method = var_type.GetMethod("choosecolordlg");
            int var_returnItem = ((int)(var_method.Invoke(this.ocx, var_parameters)));
            return var_returnItem;
        }
        
        public virtual int choosecolordlg(object initColor) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("choosecolordlg", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnItem = this.ocx.choosecolordlg(initColor);
            return returnItem;
        }
        
        /// <summary>
        /// The font name is required by the COM method, so there is no parameterless overload and
        /// no reflection path.
        /// </summary>
        public virtual int getCharset(string fontName) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("getCharset", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnItem = this.ocx.getCharset(fontName);
            return returnItem;
        }
        
        /// <summary>
        /// Five Missing.Value entries match the five parameters of the overload below, including
        /// the filter index.
        /// </summary>
        public virtual string openfiledlgex() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("openfiledlgex", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[5];
            paramsArray[0] = System.Reflection.Missing.Value;
            paramsArray[1] = System.Reflection.Missing.Value;
            paramsArray[2] = System.Reflection.Missing.Value;
            paramsArray[3] = System.Reflection.Missing.Value;
            paramsArray[4] = System.Reflection.Missing.Value;
            object[] var_parameters = paramsArray;
            System.Type var_type = typeof(OPTSHOLDLib.IHtmlDlgHelper2);
            System.Reflection.MethodInfo var_method = var_type.GetMethod("openfiledlgex");
            string var_returnItem = ((string)(var_method.Invoke(this.ocx, var_parameters)));
            return var_returnItem;
        }
        
        /// <summary>
        /// The filter index sits fourth, between filter and title, so argument order differs from
        /// openfiledlg.
        /// </summary>
        public virtual string openfiledlgex(object initFile, object initDir, object filter, object initFilterIndex, object title) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("openfiledlgex", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnItem = this.ocx.openfiledlgex(initFile, initDir, filter, initFilterIndex, title);
            return returnItem;
        }
        
        /// <summary>
        /// Any exception from GetOcx or the interface cast is caught and discarded, leaving ocx
        /// null so later calls fail with InvalidActiveXStateException rather than failing here.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                this.ocx = ((OPTSHOLDLib.IHtmlDlgHelper2)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
    }
}
