// App_SignUtility's forms use App_EncryptUtility's borderless base window (the same class; this program is
// built on that assembly).
global using FormBase = App_EncryptUtility.FormBase;
