// Own code written for the build: what 065's fee editor (JjcxViewModel_Hun) reads of a line of the fee tree: its Guid,
// and the line as the editor's record (the fields both have).
namespace Alvorio.Provice.ZenbeNo.View.Jjcx
{
    public partial class MyJjcxFl_Hun
    {
        public string Guid { get; set; }

        public object Convert()
        {
            Fltz_Hun row = new Fltz_Hun();
            Fltz_Hun.CopyFields(this, row);
            return row;
        }
    }
}
