/*
 * Describes one operation button: its caption, code, tooltip, icons, target form, and the flags
 * that govern whether and how it is offered. The icons and the form are each named by an assembly
 * plus a resource or class name, so the code that builds the button can locate them by name. The
 * constructor presets only the two blue-icon fields, and every other member starts as null.
 */
namespace TorveRex.Bizlogic.EntityPro
{
   public class ProjectOperate
    {
       public ProjectOperate()
       {
           // Both blue-icon members are public fields, not properties, so code that reflects over
           // properties, such as data binding, does not see them. The path ends in a dot so a
           // resource name can be appended to it directly.
           AssemblyName_BlueIcon = "AlvorioTBPro_V3";
           ResourcePath_BlueIcon = "TorveRex.Pro.Properties.Resources."; 
       }
       public string AssemblyName_BlueIcon;//操作图标所对应的资源文件dll名字 
       public string ResourcePath_BlueIcon;//操作图标蓝色对应的资源文件 
       string caption;
       public string Caption
       {
           get { return caption; }
           set { caption = value; }
       }
       string itemCode;
       public string ItemCode
       {
           get { return itemCode; }
           set { itemCode = value; }
       }
       string toolTip;
       public string ToolTip
       {
           get { return toolTip; }
           set { toolTip = value; }
       }
       string icon;
       public string Icon
       {
           get { return icon; }
           set { icon = value; }
       }
       string hoverIcon;
       public string HoverIcon
       {
           get { return hoverIcon; }
           set { hoverIcon = value; }
       }
       string actionForm;
       public string ActionForm
       {
           get { return actionForm; }
           set { actionForm = value; }
       }
       string target;
       public string Target
       {
           get { return target; }
           set { target = value; }
       }
       string assemblyName_HoverIcon;
       public string AssemblyName_HoverIcon
       {
           get { return assemblyName_HoverIcon; }
           set { assemblyName_HoverIcon = value; }
       }
       string resourceName_HoverIcon;
       public string ResourceName_HoverIcon
       {
           get { return resourceName_HoverIcon; }
           set { resourceName_HoverIcon = value; }
       }
       string assemblyName_Icon;
       public string AssemblyName_Icon
       {
           get { return assemblyName_Icon; }
           set { assemblyName_Icon = value; }
       }
       string resourceName_Icon;
       public string ResourceName_Icon
       {
           get { return resourceName_Icon; }
           set { resourceName_Icon = value; }
       }
       string assemblyName_Form;
       public string AssemblyName_Form
       {
           get { return assemblyName_Form; }
           set { assemblyName_Form = value; }
       }
       /// <summary>
       /// Paired with AssemblyName_Form, so both must be set together for the form to be
       /// identified.
       /// </summary>
       string fullClassName_Form;
       public string FullClassName_Form
       {
           get { return fullClassName_Form; }
           set { fullClassName_Form = value; }
       }
       string resourceName_BlueIcon;
       public string ResourceName_BlueIcon
       {
           get { return resourceName_BlueIcon; }
           set { resourceName_BlueIcon = value; }
       }
       /// <summary>
       /// NeedTB, NeedVIP and OverDue are strings, so their codes must be compared as text, for
       /// example "0" rather than 0. Any value outside the listed codes is stored unchanged.
       /// </summary>
       string needTB;
       public string  NeedTB
       {
           get { return needTB; }
           set { needTB = value; }
       }

       string needVIP;//VIP功能标志,0表示绿色框按钮TB开通，1表示红色框自身VIP开通，2标书制作气泡+API标题，3标书制作气泡+黄色按钮独享，4 标书制作气泡，灰色按钮，5打印标书气泡（VIP 使用）
       public string NeedVIP
       {
           get { return needVIP; }
           set { needVIP = value; }
       }

       string overDue;//是否逾期not和yes
       public string OverDue
       {
           get { return overDue; }
           set { overDue = value; }
       }
    }
}
