// Written for TorveRex.Bizlogic: constants shared by the module forms. The payment-order kinds
// are the entries of BasicDB.PaymentType (the texts the payment form's comments name).
namespace TorveRex.Bizlogic.Common
{
    public static class ConstLibrary
    {
        /// <summary>Guarantee issued through the bidder's own company.</summary>
        public const string BASECOMPANY_PAYMENTORDER = "我公司办保函";

        /// <summary>Guarantee issued by the owner.</summary>
        public const string CONTRACTOR_PAYMENTORDER = "业主办保函";
    }
}
