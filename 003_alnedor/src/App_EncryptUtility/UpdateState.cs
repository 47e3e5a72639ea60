/*
 * A parameterless delegate type that returns nothing, so handlers receive no data.
 */
namespace App_EncryptUtility
{
    public delegate void UpdateState();
}
