/*
 * Groups, in one mutable holder, a sign type, an X/Y position, an image string, image width and
 * height, and a keyword, each read and written straight through a private field.
 */
namespace TorveRex.Bizlogic.EntityPro
{
    public class BatchSignInfo
    {
        private string SignType_;
        /// <summary>
        /// PositionX and PositionY are floats that start at 0, while ImgWidth and ImgHeight are
        /// strings, so sizes need parsing before any arithmetic.
        /// </summary>
        private float PositionX_;
        private float PositionY_;
        private string SignImg_;
        private string ImgWidth_;
        private string ImgHeight_;
        private string KeyWord_;

        public string SignType
        {
            get { return SignType_; }
            set { SignType_ = value; }
        }
        public float PositionX
        {
            get { return PositionX_; }
            set { PositionX_ = value; }
        }
        public float PositionY
        {
            get { return PositionY_; }
            set { PositionY_ = value; }
        }
        public string SignImg
        {
            get { return SignImg_; }
            set { SignImg_ = value; }
        }
        public string ImgWidth
        {
            get { return ImgWidth_; }
            set { ImgWidth_ = value; }
        }
        public string ImgHeight
        {
            get { return ImgHeight_; }
            set { ImgHeight_ = value; }
        }
        public string KeyWord
        {
            get { return KeyWord_; }
            set { KeyWord_ = value; }
        }
    }
}
