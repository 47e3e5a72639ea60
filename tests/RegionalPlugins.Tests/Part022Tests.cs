using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>022 (velderio, CYLETOR): the area's new-project form, found under M_NewFile as the home window finds it, makes a project from a tender file.</summary>
    public class Part022Tests
    {
        static T Field<T>(object form, string name)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (f != null)
                {
                    return (T)f.GetValue(form);
                }
            }
            throw new MissingFieldException(name);
        }

        [Fact]
        public void New_project_from_a_tender_file_is_written_and_opened()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p022_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string tender = TenderFile.Make(dir, "velderio", "<TBFileMx FileName=\"投标函\" FileCatalog=\"1\" DisplayType=\"22\" FileLx=\"9\" IsNeedQianZhang=\"1\" />");
            TenderFile.Template(dir, "velderio");
            BasicDB db = AreaConfig.Read("velderio", "投标工具", "V1.0");
            db.SoftWareArea = "velderio";
            db.ExtendFileName = ".VLTB";
            Type newForm = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Alvorio.TorveRex.UI.CYLETOR.dll")).GetTypes()
                .Single(tp => tp.GetCustomAttributes(typeof(TBUIAttribute), false).Cast<TBUIAttribute>().Any(a => a.DisplayType == "M_NewFile"));
            TBContext previous = TBContext.Instance;
            var ctx = new TBContext { IsMock = true, BinPath = dir, TemplatePath = Path.Combine(dir, "work", "Template") + "/", TempUnZipPath = Path.Combine(dir, "work", "UnZip") };
            TBContext.Instance = ctx;
            Directory.CreateDirectory(ctx.TempUnZipPath);
            var dialogs = new System.Collections.Generic.List<string>();
            var closer = new Timer { Interval = 300 };
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (f.Modal)
                    {
                        dialogs.Add(f.GetType().Name + ": " + f.Text);
                        f.Close();
                    }
                }
            };
            closer.Start();
            try
            {
                AreaConfig.AsInstance(db, () =>
                {
                    using (var home = new AlvorioWinLib.Common.BaseForm.EpHomeBase())
                    using (var form = (TorveRex.BaseForm)Activator.CreateInstance(newForm))
                    {
                        form.TBContext = ctx;
                        form.frmHomeBase = home;
                        Field<Label>(form, "lblSelectFile").Text = tender;
                        Field<TextBox>(form, "txtSaveFile").Text = dir;
                        Field<TextBox>(form, "txtPrjName").Text = "杭州道路";
                        Field<TextBox>(form, "txtDWName").Text = "某某建设有限公司";
                        newForm.GetMethod("btnNew_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
                        Assert.True(dialogs.Count == 0, string.Join("\n", dialogs));
                    }
                });
            }
            finally
            {
                closer.Dispose();
                TBContext.Instance = previous;
            }

            Assert.True(File.Exists(Path.Combine(dir, "杭州道路.VLTB")));
            Assert.Equal("某某建设有限公司", ctx.TBDW);
            Assert.Equal("BD-01", ctx.ProjectFileInfo.CurrentProject.GCBH);
            Assert.Equal(1, ctx.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm"));
        }
    }
}
