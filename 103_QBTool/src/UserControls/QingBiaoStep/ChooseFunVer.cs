// Own code written for the build: the wizard's third step (ChooseFile opens it with the chosen files): it
// shows the files and area, and its 开始清标 button runs the check (QBProgress) and then shows the result
// step (QBResult), as the main window's step grids expect.
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using QBTool.Common;

namespace QBTool.UserControls.QingBiaoStep
{
    public class ChooseFunVer : UserControl
    {
        private readonly QBMain main;
        private readonly string tbFilePath, zbFilePath, zbQdFilePath, areaCode, kzjFilePath, projectType;

        public ChooseFunVer(QBMain main, string tbFilePath, string zbFilePath, string zbQdFilePath, string areaCode, string kzjFilePath, string projectType, string projectTypeName)
        {
            this.main = main;
            this.tbFilePath = tbFilePath;
            this.zbFilePath = zbFilePath;
            this.zbQdFilePath = zbQdFilePath;
            this.areaCode = areaCode;
            this.kzjFilePath = kzjFilePath;
            this.projectType = projectType;
            StackPanel body = new StackPanel { Margin = new Thickness(24) };
            body.Children.Add(new TextBlock { Text = "招标文件：" + System.IO.Path.GetFileName(zbFilePath) });
            body.Children.Add(new TextBlock { Text = "投标文件：" + System.IO.Path.GetFileName(tbFilePath) });
            body.Children.Add(new TextBlock { Text = "项目类型：" + projectTypeName });
            Button start = new Button { Content = "开始清标", MinWidth = 120, Margin = new Thickness(0, 16, 0, 0), HorizontalAlignment = HorizontalAlignment.Left };
            start.Click += Start_Click;
            body.Children.Add(start);
            Content = body;
        }

        private void Start_Click(object sender, RoutedEventArgs e)
        {
            GlobalQingBiao.gPro.IsEcoCheck = true;
            GlobalQingBiao.gPro.IsKzj = !string.IsNullOrEmpty(kzjFilePath);
            main.grid_ChooseFunVer.Visibility = Visibility.Hidden;
            main.grid_QBProgress.Visibility = Visibility.Visible;
            main.grid_QBProgress.Children.Clear();
            QBProgress progress = new QBProgress(main, tbFilePath, zbFilePath, zbQdFilePath, areaCode, kzjFilePath, projectType);
            main.grid_QBProgress.Children.Add(progress);
            Task.Factory.StartNew(progress.Calculate).ContinueWith(t => Dispatcher.Invoke(new Action(() => ShowResult(progress))));
        }

        private void ShowResult(QBProgress progress)
        {
            if (progress.result == null || !progress.result.isSuccess)
            {
                new MessageTip("清标失败", progress.result == null ? "" : progress.result.msg, "确定", 3).ShowDialog();
                main.grid_QBProgress.Visibility = Visibility.Hidden;
                main.grid_ChooseFunVer.Visibility = Visibility.Visible;
                return;
            }
            int errors = QingBiaoCommonHelper.GetAllQBCheckResultCnt() + GlobalQingBiao.gDate.listQingDanAccordCheck.Count;
            main.imgQBStep3.Visibility = Visibility.Hidden;
            main.imgQBStep4.Visibility = Visibility.Visible;
            main.grid_QBProgress.Visibility = Visibility.Hidden;
            main.grid_QBResult.Visibility = Visibility.Visible;
            main.grid_QBResult.Children.Clear();
            main.grid_QBResult.Children.Add(new QBResult(main, errors > 0 ? 2 : 1, errors));
        }
    }
}
