/*
 * Validates an XML file against XSD schemas picked by an integer flag, reading the whole file
 * through a validating reader. Schema errors come in through the validation event handler, and
 * parse or load exceptions through the catch block; both add to the shared xsdError text. After
 * the readers are closed, any collected text is shown in a Yes/No box: Yes clears it and returns
 * normally, No throws an exception carrying it.
 */
using System;
using System.Xml;
using System.Windows;
using System.Xml.Schema;

namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Ztb
{
    public class XsdCheck
    {
        /// <summary>
        /// Collects error text from both the handler and XsdValidate; an empty string means nothing
        /// was reported. It is cleared only when the user answers Yes.
        /// </summary>
        protected string xsdError = "";

        public virtual void XsdValidate(string filePath,int ztbflag) //验证总体安装标效指标范围值XSD标准
        {
            XmlTextReader reader = null;
            XmlReader xmlRader = null;
            try
            {
                reader = new XmlTextReader(filePath);
                // DTDs inside the file are parsed, but with no resolver no external resource is
                // fetched.
                reader.DtdProcessing = DtdProcessing.Parse;
                reader.XmlResolver = null;
                XmlReaderSettings settings = new XmlReaderSettings();

                // Flag 7 adds two schema files to the same set, and any value outside 1 to 8 adds
                // none. The paths depend on the process's current working directory.
                switch (ztbflag)  //根据传入的ztbflag获取使用从指定XSD文档
                {
                    case 1://总概算
                        settings.Schemas.Add(null, Environment.CurrentDirectory + @"/Data/ZzdjV1.0.19/lw23_zj_validate.xsd");
                        break;
                    case 2://单项工程概预算
                        settings.Schemas.Add(null, Environment.CurrentDirectory + @"/Data/ZzdjV1.0.19/lw23_dj_validate.xsd");
                        break;
                    case 3://项目建议书
                        settings.Schemas.Add(null, Environment.CurrentDirectory + @"/Data/ZzdjV1.0.19/lw23_xmjy_validate.xsd");
                        break;
                    case 4://可行性研究
                        settings.Schemas.Add(null, Environment.CurrentDirectory + @"/Data/ZzdjV1.0.19/lw23_kxx_validate.xsd");
                        break;
                    case 5://设计概预算
                        settings.Schemas.Add(null, Environment.CurrentDirectory + @"/Data/ZzdjV1.0.19/lw23_sj_validate.xsd");
                        break;
                    case 6://估算
                        settings.Schemas.Add(null, Environment.CurrentDirectory + @"/Data/ZzdjV1.0.19/lw23_gs_validate.xsd");
                        break;
                    case 7://投资检算
                        settings.Schemas.Add(null, Environment.CurrentDirectory + @"/Data/ZzdjV1.0.19/lw23_kxx_validate.xsd");
                        settings.Schemas.Add(null, Environment.CurrentDirectory + @"/Data/ZzdjV1.0.19/lw23_xmjy_validate.xsd");
                        break;
                    case 8://工料机计价信息
                        settings.Schemas.Add(null, Environment.CurrentDirectory + @"/Data/ZzdjV1.0.19/lw23_XmGljjg_validate.xsd");
                        break;
                }
                settings.ValidationFlags |= System.Xml.Schema.XmlSchemaValidationFlags.ProcessSchemaLocation;
                settings.ValidationFlags |= System.Xml.Schema.XmlSchemaValidationFlags.ReportValidationWarnings;
                settings.ValidationType = ValidationType.Schema;
                settings.ValidationEventHandler += new ValidationEventHandler(SettingsValidationEventHandler);
                xmlRader = XmlReader.Create(reader, settings);
                // Validation happens only as the reader advances, so reading to the end reports
                // every error; because a handler is attached, these errors are collected instead
                // of thrown.
                while (xmlRader.Read()) { }

            }
            catch (Exception ex)
            {
                // Malformed XML, a missing file or a schema that fails to load ends up here, and
                // reading stops at that point.
                xsdError += " Error:" + ex.Message;
            }
            finally
            {
                if (xmlRader != null) xmlRader.Close();
                if (reader != null) reader.Close();
            }
            if (xsdError != "")
            {
                MessageBoxResult result = MessageBox.Show(xsdError + "\n是否继续使用？", "XSD验证错误", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.Yes)
                {
                    xsdError = "";
                    return;
                }
                throw new Exception("XSD验证错误:" + xsdError);
            }

        }

        /// <summary>
        /// Warnings reach this handler but are dropped; each error adds its message with an "
        /// Error:" prefix.
        /// </summary>
        protected virtual void SettingsValidationEventHandler(object sender, ValidationEventArgs e)
        {
            XmlSeverityType type = e.Severity;
            if (type == XmlSeverityType.Error) xsdError += " Error:" + e.Message;
        }
    }
}
