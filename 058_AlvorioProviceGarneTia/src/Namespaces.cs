// Namespaces the files name only in using lines, which no part holds (no type from them is used).
namespace Alvorio.WPF.ZaoJia.ViewModel.Interface { }
namespace Alvorio.WPF.ZaoJia.ViewModel.Main { }
namespace Alvorio.WPF.ZaoJia.ViewModel.Win { }
namespace Alvorio.WPF.ZaoJia.ViewModel.Win.Base.Ztb { }
namespace Alvorio.WPF.ZaoJia.Core.Model.Ztb { }
namespace Alvorio.WPF.ZaoJia.Core.Model.Zjks { }
namespace ActiproSoftware.Windows.Controls.Ribbon.Input { }
