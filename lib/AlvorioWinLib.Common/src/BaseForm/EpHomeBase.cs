using System;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DSkin.Controls;
using AlvorioWinLib.Common.Entity;
using AlvorioWinLib.Common.Enum;

namespace AlvorioWinLib.Common.BaseForm
{
    /// <summary>
    /// Base of the three main windows (frmHomeBase, AdvfrmHomeBase, frmTabHomeBase) and the type
    /// the plug-in forms know their main window by (written from its callers).
    /// </summary>
    public partial class EpHomeBase : DSkin.Forms.DSkinForm
    {
        /// <summary>
        /// A menu-file node as a module: each attribute sets the property of the same name
        /// (text, number, true/false, or a FormTarget name); unknown attributes are skipped.
        /// </summary>
        public virtual EpModule parseXmlNode2EpModule(XmlNode node)
        {
            EpModule module = new EpModule();
            if (node == null || node.Attributes == null)
            {
                return module;
            }
            foreach (XmlAttribute attribute in node.Attributes)
            {
                PropertyInfo property = typeof(EpModule).GetProperty(attribute.Name);
                if (property == null || !property.CanWrite)
                {
                    continue;
                }
                string value = attribute.Value;
                if (property.PropertyType == typeof(string))
                {
                    property.SetValue(module, value, null);
                }
                else if (property.PropertyType == typeof(bool))
                {
                    property.SetValue(module, value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase), null);
                }
                else if (property.PropertyType == typeof(int))
                {
                    int number;
                    property.SetValue(module, int.TryParse(value, out number) ? number : 0, null);
                }
                else if (property.PropertyType == typeof(FormTarget))
                {
                    property.SetValue(module, System.Enum.Parse(typeof(FormTarget), value, true), null);
                }
            }
            return module;
        }

        /// <summary>Click on a module tile or menu item: opens the module.</summary>
        public virtual void DoItemClick(EpModule moduleItem)
        {
            OpenCustomForm(moduleItem);
        }

        public void OpenCustomForm(EpModule moduleItem)
        {
            OpenCustomForm(moduleItem, null);
        }

        /// <summary>
        /// Opens the module's form (made from AssemblyName_Form/FullClassName_Form with
        /// <paramref name="args"/>): DIALOG as a modal dialog, anything else through OpenFormInTab.
        /// The main windows override this with their own module codes.
        /// </summary>
        public virtual void OpenCustomForm(EpModule moduleItem, object[] args)
        {
            if (moduleItem == null || string.IsNullOrEmpty(moduleItem.AssemblyName_Form))
            {
                return;
            }
            Form form = Reflect.GetFormObject(moduleItem.AssemblyName_Form, moduleItem.FullClassName_Form, args) as Form;
            if (form == null)
            {
                return;
            }
            if (moduleItem.Target == FormTarget.DIALOG)
            {
                form.Text = moduleItem.ModuleName;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ShowDialog(this);
            }
            else
            {
                OpenFormInTab(form, moduleItem.ModuleName);
            }
        }

        /// <summary>Shows the form inside the main window; the main windows override this.</summary>
        public virtual void OpenFormInTab(Form _f, string menuText)
        {
            _f.Show(this);
        }

        /// <summary>Whether the user may use a VIP function; the main windows override this.</summary>
        public virtual bool CheckUserType(LoginParams loginParams)
        {
            return false;
        }

        public virtual bool CheckUserType(LoginParams loginParams, Form form)
        {
            return CheckUserType(loginParams);
        }

        public virtual void ShowLogin()
        {
        }

        public virtual void ShowMaskLayer()
        {
        }

        public virtual void HideMaskLayer()
        {
        }

        public virtual void AutoSaveProject(object isAutoSave)
        {
        }

        /// <summary>The auto-save timer of the main windows: saves the open project.</summary>
        protected void timerAutoSave_Tick(object sender, EventArgs e)
        {
            AutoSaveProject(true);
        }

        /// <summary>
        /// Opens the module of that code: the menu file's module when it has one, else a module
        /// with just the code (the main windows handle their built-in codes such as M_OpenFile).
        /// </summary>
        public void OpenFormByModuleCode(string moduleCode, params object[] args)
        {
            EpModule module = null;
            foreach (XmlNode node in ResourceHelper.ReadMenuBarXml_From_Resource().SelectNodes("/Application/EpModules/EpModule"))
            {
                EpModule item = parseXmlNode2EpModule(node);
                if (item.ModuleCode == moduleCode)
                {
                    module = item;
                    break;
                }
            }
            if (module == null)
            {
                module = new EpModule { ModuleCode = moduleCode };
            }
            OpenCustomForm(module, args);
        }

        /// <summary>Leaves the program; the main windows add their own clean-up first.</summary>
        protected virtual void ExitApplication()
        {
            Application.Exit();
        }

        /// <summary>Looks for a newer version; the main windows override this.</summary>
        protected virtual void SoftUpdate(bool ShowDialog)
        {
        }

        /// <summary>Offers the VIP purchase for a bid section; the main windows override this.</summary>
        public virtual void ShowBuyVip(string BiaoDuanBH, string AreaCode)
        {
        }

        /// <summary>Closes the module's tab (the tabbed window has tabs).</summary>
        public virtual void CloseTabPageWithTabItem(string moduleCode)
        {
        }

        /// <summary>Whether there are unread notices.</summary>
        public virtual bool CheckNotice()
        {
            return false;
        }

        public virtual void CloseTabPage(string moduleCode)
        {
        }

        public virtual void DoLogout()
        {
        }

        public virtual void LoadLoginTop(DSkinUserControl ctlLogin)
        {
        }

        public virtual void RefreshLogin()
        {
        }

        /// <summary>Shows the form in place of the home page.</summary>
        public virtual void ReplaceHome(Form addFrm)
        {
        }

        public virtual void SetHomeDeskCtlEnabled(bool enable)
        {
        }

        public virtual void ShowBuyVip()
        {
        }

        public virtual void ShowExchangeVIPForm()
        {
        }

        public virtual void ShowLoadingMaskLayer(bool HideProcess = false, string Message = "")
        {
        }

        public virtual void ShowUserEdit()
        {
        }
    }
}
