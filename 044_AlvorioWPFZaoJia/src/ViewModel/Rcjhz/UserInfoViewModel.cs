/*
 * Lets the user choose a city, edit rates on the UserInfoRecord rows and write the selected rates
 * back into the loaded XxjInfor file contents. InfoItems (and xxjDecrypt) must be assigned before
 * LoadData and Btn_Sure run. Btn_Sure checks every edited rate, then hands the selected rows to
 * Jqfile, which changes the matching cells, re-encrypts each file and saves it. Deep copies taken
 * beforehand go to SaveAsLog.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.ApiCommand;
using Alvorio.WPF.ZaoJia.Common.Http;
using Alvorio.WPF.ZaoJia.Common.UtilsLib;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public partial class UserInfoViewModel : Alvorio.WPF.ZaoJia.Model.ModelBase
    {
        public ObservableCollection<XxjInfor> InfoItems;

        public xxjfile @file;

        public UserInfoResult result;

        private ObservableCollection<UserInfoRecord> userInfoItems = new ObservableCollection<UserInfoRecord>();
        private ObservableCollection<string> cities = new ObservableCollection<string>();
        private ObservableCollection<string> years = new ObservableCollection<string>();
        private string selectedCity;
        private string selectedYear;
        private bool isInvalid;
        public ObservableCollection<UserInfoRecord> UserInfoItems
        {
            get
            {
                return this.userInfoItems;
            }
            set
            {
                this.userInfoItems = value;
            }
        }


        public ObservableCollection<string> LstCitys
        {
            get
            {
                return this.cities;
            }
            set
            {
                this.cities = value;
            }
        }

        public ObservableCollection<string> LstYears
        {
            get
            {
                return this.years;
            }
            set
            {
                this.years = value;
            }
        }

        public string SelCity
        {
            get
            {
                return this.selectedCity;
            }
            set
            {
                this.selectedCity = value;
            }
        }

        public string SelYear
        {
            get
            {
                return this.selectedYear;
            }
            set
            {
                this.selectedYear = value;
            }
        }

        /// <summary>
        /// Stored inverted, so the default false of isInvalid makes IsValid true.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return !this.isInvalid;
            }
            set
            {
                this.isInvalid = !value;
            }
        }

        public Alvorio.WPF.ZaoJia.Common.EptRijndael.EptRijndael xxjDecrypt;

        public UserInfoViewModel()
        {
        }

        public void LoadData()
        {
            this.LoadCities();
        }

        private void LoadCities()
        {
            // With no InfoItems the list stays empty and the selection is a single space.
            this.cities.Clear();
            this.selectedCity = " ";
            if (this.InfoItems.Count > 1)
            {
                // City names are not de-duplicated, so two items for the same city give two
                // entries.
                IEnumerable<string> enumerable = 
                    from o in this.InfoItems
                    select o.cityName into o
                    select o;
                foreach (string c in enumerable)
                {
                    this.cities.Add(c);
                }
                // With several cities a blank first entry is added and left selected, so no city's
                // years load until the user picks one.
                this.cities.Insert(0, " ");
            }
            else if (this.InfoItems.Count == 1)
            {
                foreach (XxjInfor current in this.InfoItems)
                {
                    this.cities.Add(current.cityName);
                }
                // A single city is selected at once and its years are loaded without user input.
                this.selectedCity = this.cities[0];
                this.LoadYears(this.cities[0]);
            }
        }

        public void CitySelectionChanged()
        {
            this.LoadYears(this.SelCity);
        }

        public void Btn_Sure()
        {
            // A city name over 20 bytes makes the method return without any message or save.
            bool flag = StringUtils.GetBytesLength(this.selectedCity) > 20;
            if (!flag)
            {
                foreach (UserInfoRecord xxj_Yhxxj in this.UserInfoItems)
                {
                    // A zero Rate is skipped, which also keeps the ratio below from dividing by
                    // zero. Every row is checked, selected or not.
                    if(xxj_Yhxxj.Rate!=0)
                    {
                        var str = "";
                        if (UserAgent.CACode == "testclient")
                        {
                            // The ratio is the share by which Rate exceeds JqRate, e.g. Rate 100,
                            // JqRate 85 gives 0.15 and is rejected. A Rate below JqRate gives a
                            // negative ratio and always passes.
                            if ((xxj_Yhxxj.Rate - xxj_Yhxxj.JqRate) / xxj_Yhxxj.Rate > 0.1M)
                            {
                                str = "价格修改的比例限制在10%以内";
                                MessageService_Ex.MessageBox_ShowInfo(str);
                                return;
                            }
                        }
                        else
                        {
                            // For other clients a Rate above lineRate is rejected first, then the
                            // same ratio is limited to 0.3.
                            if ((decimal)xxj_Yhxxj.lineRate < xxj_Yhxxj.Rate)
                            {
                                MessageService_Ex.MessageBox_ShowInfo(string.Format("台账编码【{0}】的费率不能大于国标费率！", xxj_Yhxxj.bm));
                                return;
                            }
                            if ((xxj_Yhxxj.Rate - xxj_Yhxxj.JqRate) / xxj_Yhxxj.Rate > 0.3M)
                            {
                                str = "价格修改的比例限制在30%以内";
                                MessageService_Ex.MessageBox_ShowInfo(str);
                                return;
                            }
                        }
                    }
                }
                List<UserInfoRecord> yhxxj = (from o in this.UserInfoItems
                                         where o.IsSelected
                                         select o).ToList<UserInfoRecord>();
                // Copies are taken before Jqfile changes the cells and JqRate, so SaveAsLog
                // receives the state from before the edit.
                var xxjCopy = ((List<XxjInfor>)this.InfoItems.DeepCopyObjToList());
                var yhxxjCopy = yhxxj.DeepCopyObjToList();
                if (this.Jqfile(yhxxj, yhxxj.Count))
                {
                    // SaveAsNewXxj always returns true, so btn_Save and SaveAsLog run whenever
                    // Jqfile succeeds.
                    if (this.SaveAsNewXxj())
                    {
                        this.btn_Save(); 
                        this.SaveAsLog(xxjCopy, yhxxjCopy);
                    }
                    MessageService_Ex.MessageBox_ShowInfo("计算器文件保存成功！");
                    MessageService_Ex.MessageBox_ShowInfo("计算器文件保存成功！".GetValueFromConfig());
                }
                else
                {
                    MessageService_Ex.MessageBox_ShowInfo("告警:计算器文件保存失败！请关闭此窗口，然后重试或者联系软件开发商！");
                    MessageService_Ex.MessageBox_ShowInfo("告警:计算器文件保存失败！请关闭此窗口，然后重试或者联系软件开发商！".GetValueFromConfig(), "温馨提示");
                }
            }
        }

        public bool SaveAsNewXxj()
        {
            return true;
        }

        public bool Jqfile(IEnumerable<UserInfoRecord> yhxxj, int count)
        {
            List<XxjInfor> dataList = this.InfoItems.ToList();
            // All stops at the first record with no matching file and returns false, but earlier
            // records are already written and saved. An empty selection returns true.
            bool saved = yhxxj.All((o) => {
                var xxjFile = dataList.FirstOrDefault(x => x.file.itempath == o.File.item1);
                if(xxjFile.IsNull())
                {
                    return false;
                }
                // The file name in item2 needs at least one underscore, or indexing [1] throws.
                bool flag2 = xxjFile.file.item2.Split('_')[1] == "hldwpj.xxj";
                if (flag2)
                {
                    // Only cells whose item21 is still empty are changed, so cells already stamped
                    // with a count are left alone. The count stamped in item21 is the number of
                    // selected rows, e.g. "3".
                    xxjFile.lstFileContent.Where(x => x.item20 == o.mc && x.item3 == o.bm && x.item21 == string.Empty).
                     ForEach(
                        cell =>
                        {
                            cell.item21 = count.ToString();
                            cell.item5 = o.Rate;
                            cell.item8 = this.DecryptRate(o.Rate);
                        });
                }
                else
                {

                    xxjFile.lstFileContent.Where(x => x.item1 == o.File.item1).
                        ForEach(
                        cell =>
                        {
                            // Cells must match both mc and mark. Only this branch also recomputes
                            // item13 from item7, leaving it blank when item7 is empty, and sets
                            // JqRate to the new Rate.
                            bool flag5 = cell.item2 != o.mc || cell.item4 != o.mark;
                            if(!flag5)
                            {
                                cell.item21 = count.ToString();
                                cell.item5 = o.Rate;
                                cell.item8 = this.DecryptRate(o.Rate);
                                cell.item13 = cell.item7 == string.Empty ? "" : this.DecryptRateN(cell.item7, o.Rate);
                                o.JqRate = o.Rate;
                            }
                        });
                }
                Encrypt encrypt = new Encrypt();
                // item3 is decrypted with xxjDecrypt and DES-encrypted into item4, then item6 is
                // recomputed from item4, so item6 always follows the latest item4.
                xxjFile.file.item4 = encrypt.DES_Encrypt(this.xxjDecrypt.Decrypt(xxjFile.file.item3), "<DES_KEY>");
                xxjFile.file.item6 = MD5Encrypt.CalCountSum(xxjFile.file.item4);
                // The o.sl > 0 condition does not depend on x, so a record with a non-positive sl
                // passes an empty list. Output is named after SelCity.
                this.SaveXxjFile(this.InfoItems.Where(x => x.file.item2 == o.File.item2 && x.file.item1 == o.File.item1 && o.sl > 0).ToList(), this.SelCity + "_改价.xxj");
                return true;
            });
            return saved;
        }

        public virtual List<XxjInfor> DecryptXxjFile(string strFile)
        {
            // The string is Base64-decoded, decrypted with EptRijndael and turned back into a
            // list. Input that is not valid Base64 makes Convert.FromBase64String throw.
            List<XxjInfor> byteString = 
                this.ByteStringToObject<List<XxjInfor>>(new Alvorio.WPF.ZaoJia.Common.EptRijndael.EptRijndael("<ENCRYPTION_KEY>").DecryptByByte(
                    Convert.FromBase64String(strFile)));
            return byteString;
        }

    }
}
