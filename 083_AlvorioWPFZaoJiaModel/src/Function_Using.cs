namespace Alvorio.WPF.ZaoJia.Model
{
    public class Function_Using
    {
        public Function_Using()
        {
        }
        public string Key { get; set; }
        /// <summary>
        /// Defaults to true, so a feature stays on unless explicitly disabled.
        /// </summary>
        public bool Value { get; set; } = true;
        public string Description { get; set; }
    }
}
