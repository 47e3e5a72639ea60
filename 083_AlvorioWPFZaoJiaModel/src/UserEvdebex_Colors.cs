/*
 * A plain holder of WPF Brush values with no base class and no logic. It has twenty-six
 * auto-properties, each null until a caller assigns it, and nothing here creates, freezes or
 * checks a brush. Any code that reads these values decides which property applies to which
 * element. The names follow small groups, such as ColorL0 to ColorL7 and plain/Zero pairs, but the
 * class ties no meaning to them.
 */
using System.Windows.Media;

namespace Alvorio.WPF.ZaoJia.Model
{
    public class UserEvdebex_Colors
    {
        public Brush ColorXm
        {
            get;
            set;
        }

        public Brush ColorDx
        {
            get;
            set;
        }

        public Brush ColorDw
        {
            get;
            set;
        }

        /// <summary>
        /// ColorL0 through ColorL7 are eight separate properties, so a caller holding a number must
        /// map it to one of them by itself.
        /// </summary>
        public Brush ColorL0
        {
            get;
            set;
        }

        public Brush ColorL1
        {
            get;
            set;
        }

        public Brush ColorL2
        {
            get;
            set;
        }

        public Brush ColorL3
        {
            get;
            set;
        }

        public Brush ColorL4
        {
            get;
            set;
        }

        public Brush ColorL5
        {
            get;
            set;
        }

        public Brush ColorL6
        {
            get;
            set;
        }

        public Brush ColorL7
        {
            get;
            set;
        }

        public Brush ColorSelRow
        {
            get;
            set;
        }

        public Brush ColorSelection
        {
            get;
            set;
        }

        public Brush ColorLTop
        {
            get;
            set;
        }

        public Brush ColorDjBt
        {
            get;
            set;
        }

        public Brush ColorZc
        {
            get;
            set;
        }

        public Brush ColorSb
        {
            get;
            set;
        }

        /// <summary>
        /// ColorZcZero and ColorSbZero sit beside ColorZc and ColorSb, and the caller chooses
        /// between each pair.
        /// </summary>
        public Brush ColorZcZero
        {
            get;
            set;
        }

        public Brush ColorSbZero
        {
            get;
            set;
        }

        public Brush ColorZg
        {
            get;
            set;
        }

        public Brush ColorJg
        {
            get;
            set;
        }

        public Brush ColorJp
        {
            get;
            set;
        }

        /// <summary>
        /// ColorGreater and ColorLess form a pair that callers choose between.
        /// </summary>
        public Brush ColorGreater
        {
            get;
            set;
        }

        public Brush ColorLess
        {
            get;
            set;
        }

        public Brush ColorQtxmBt
        {
            get;
            set;
        }

        public Brush ColorQtxmMx
        {
            get;
            set;
        }
    }
}
