using System.Collections.Generic;

namespace SelveMex.selvemex.bean.req
{
    /// <summary>
    /// A signing request: the PDF, the signer (userid; empty means the local certificate chain),
    /// the seal image and where to place it. The kinds below differ only in how the place is found.
    /// </summary>
    public class SignReq
    {
        public Pdf pdf;
        public string userid;
        public string sealimg;
        public float width;
        public float height;
        public List<MultiPageWithUnfxiedPosSignReq.Position> positions = new List<MultiPageWithUnfxiedPosSignReq.Position>();
    }

    /// <summary>Seal at a fixed page and point.</summary>
    public class ComSignReq : SignReq
    {
        public int page;
        public float x;
        public float y;
    }

    /// <summary>Seal at the same point on a range of pages.</summary>
    public class MultiPageSignReq : SignReq
    {
        public int startpage;
        public int endpage;
        public float x;
        public float y;
    }

    /// <summary>Seal at each place a keyword is found.</summary>
    public class KeySignReq : SignReq
    {
        public string keyword;
        public float offsetx;
        public float offsety;
    }

    /// <summary>Cross-page (riding) seal: one image cut over the right edge of the pages.</summary>
    public class CrossPageReq : SignReq
    {
        public float y;
    }

    /// <summary>Seals at positions given one by one, each with its own page and image.</summary>
    public class MultiPageWithUnfxiedPosSignReq : SignReq
    {
        public class Position
        {
            public int page;
            public float x;
            public float y;
            public string signimg;
            public float imgwidth;
            public float imgheight;
        }
    }

    /// <summary>Signature check of one PDF.</summary>
    public class VerifyReq
    {
        public Pdf pdf;
    }
}
