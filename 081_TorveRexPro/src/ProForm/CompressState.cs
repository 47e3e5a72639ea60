// Own code written for the build: the states of one picture in frmCompressPics, stored in its NowState as the
// number of the state.
namespace client.framework.Model
{
    public enum CompressState
    {
        waitting,
        inCompress,
        finish,
        fail
    }
}
