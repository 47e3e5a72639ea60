using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace TorveRex.Tests
{
    /// <summary>The start-up licence check (001 frmScreen.CheckSoft) with no dongle attached.</summary>
    public class LicenceCheckTests
    {
        /// <summary>An area context whose tool has expired.</summary>
        class ExpiredContext : TBContext
        {
            public override string GetTime()
            {
                return "2000-01-01";
            }
        }

        /// <summary>Runs the check, closing (and recording) each message box it shows.</summary>
        static bool RunCheck(TBContext context, List<string> shown)
        {
            MethodInfo check = typeof(frmScreen).GetMethod("CheckSoft", BindingFlags.NonPublic | BindingFlags.Static);
            using (Timer closer = new Timer { Interval = 200 })
            {
                closer.Tick += (s, e) =>
                {
                    foreach (Form form in new List<Form>(Application.OpenForms.Cast()))
                    {
                        shown.Add(form.GetType().Name);
                        form.Close();
                    }
                };
                closer.Start();
                return (bool)check.Invoke(null, new object[] { true, context });
            }
        }

        [Fact]
        public void NoDongle_ExpiredTool_IsRefusedAndMarkedInvalid()
        {
            List<string> shown = new List<string>();
            ExpiredContext context = new ExpiredContext { IsValidVersion = true, DogNum = "x" };

            bool ok = RunCheck(context, shown);

            Assert.False(ok);
            Assert.False(context.IsValidVersion);
            Assert.Equal("", context.DogNum);
            Assert.Contains("MessageForm", shown);
        }
    }

    static class FormCollectionExtensions
    {
        public static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form form in forms)
            {
                yield return form;
            }
        }
    }
}
