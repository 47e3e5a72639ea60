// Stand-in for DSkin (not served): DSkinForm's step animation, called unqualified from a form
// (081's CheckBSFormVip grows and shrinks its notice panel with it); it hands on to DuiExtensions.DoEffect.
using System;
using DSkin.DirectUI;

namespace DSkin.Forms
{
    public partial class DSkinForm
    {
        /// <summary>Runs step every interval ms on the UI thread until it returns false.</summary>
        public void DoEffect(int interval, Func<bool> step)
        {
            DuiExtensions.DoEffect(this, interval, step);
        }
    }
}
