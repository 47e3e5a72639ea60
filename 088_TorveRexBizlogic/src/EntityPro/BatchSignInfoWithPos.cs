/*
 * Pairs a BatchSignInfo with a Position from the imported MultiPageWithUnfxiedPosSignReq; both
 * start null and are only stored and returned.
 */
using SelveMex.selvemex.bean.req;

namespace TorveRex.Bizlogic.EntityPro
{
    public class BatchSignInfoWithPos
    {
        private BatchSignInfo signInfo_;
        private MultiPageWithUnfxiedPosSignReq.Position position_;

        public BatchSignInfo signInfo {
            get { return signInfo_; }
            set { signInfo_ = value; }
        }
        public MultiPageWithUnfxiedPosSignReq.Position position {
            get { return position_; }
            set { position_ = value; }
        }
    }
}
