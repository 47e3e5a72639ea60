// The rest of the type library's import that the other files name but no file holds: the coclass interfaces,
// the .NET event interface of _IStandardDataObjectEvents and four of its event delegates. Written in the form
// of the imported declarations beside them (a coclass interface carries its default interface's IID).
namespace BCStandardDataLib
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("0204DFB3-0749-4C94-926C-0D1F6F9CE8E8"), CoClass(typeof(CStandardDataObjectClass))]
    public interface CStandardDataObject : IStandardDataObject3, _IStandardDataObjectEvents_Event
    {
    }

    [ComImport, Guid("9FE7E53A-F7F5-403F-93D1-8D82933E0015"), CoClass(typeof(CSealArrayClass))]
    public interface CSealArray : ISealArray
    {
    }

    [ComImport, Guid("1D765471-3903-4FE7-AEF1-DF749F39C1BF"), CoClass(typeof(CHSPArrayClass))]
    public interface CHSPArray : IHSPArray
    {
    }

    // The .NET event side of _IStandardDataObjectEvents. Its members are left out: the coclass in
    // BCStandardDataLibIF.cs declares none, and the event provider gives them as add_/remove_ methods.
    [ComVisible(false), ComEventInterface(typeof(_IStandardDataObjectEvents), typeof(_IStandardDataObjectEvents_EventProvider))]
    public interface _IStandardDataObjectEvents_Event
    {
    }

    [ComVisible(false)]
    public delegate void _IStandardDataObjectEvents_OnBeforeSealEventHandler([In, MarshalAs(UnmanagedType.Interface)] BCSealDataTypeLib.ISealInfo SealObject, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Description, [In, Out, MarshalAs(UnmanagedType.VariantBool)] ref bool Canceled);

    [ComVisible(false)]
    public delegate void _IStandardDataObjectEvents_OnBeforeSignEventHandler([In, MarshalAs(UnmanagedType.Interface)] BCSealDataTypeLib.CTempSign SignObject, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Description, [In, Out, MarshalAs(UnmanagedType.VariantBool)] ref bool Canceled);

    [ComVisible(false)]
    public delegate void _IStandardDataObjectEvents_OnGetLogInfoEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Memory);

    [ComVisible(false)]
    public delegate void _IStandardDataObjectEvents_OnVerifyResultEventHandler([In, MarshalAs(UnmanagedType.I4)] int ResultStatus, [In, MarshalAs(UnmanagedType.BStr)] string Description);
}
