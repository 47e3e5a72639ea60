/*
 * Wraps a key-device helper (skfutil) and a PDF helper (pdfutil) behind public methods that turn
 * exceptions into sentinel return values plus a stored message. Every public method except
 * GetLastErr first clears GlobalError through reset, then forwards its arguments to one helper and
 * returns that helper's result unchanged. If the helper throws, the exception message goes to
 * GlobalError.SetError and the method returns null, -1 or false to match its return type, or
 * simply ends if it is void. Because each later call clears the message again, a caller must read
 * GetLastErr straight after the call that failed.
 */
using System;
using System.Collections.Generic;

namespace SignAPI
{
    /// <summary>
    /// Holds one skfutil and one pdfutil, created in the constructor and kept for the object's
    /// lifetime. The PDF methods take no document argument, so the document they act on lives
    /// behind pdfutil, and openfile is the call that supplies it.
    /// </summary>
    public class ExportSeal
    {
        /// <summary>
        /// Set only in the constructor. The key methods still pass provider, device and application
        /// names on every call, so nothing here depends on a device chosen earlier.
        /// </summary>
        private SkfUtil skfutil = null;
        /// <summary>
        /// Calls such as GetPageCount and SaveFile name no file, so the open document and the
        /// current page persist inside this helper between calls.
        /// </summary>
        private PdfUtil pdfutil = null;

        /// <summary>
        /// Both helpers come from CreateInstance factories. Unlike every other member, the
        /// constructor has no try/catch, so a failure here reaches the caller as an exception
        /// instead of being stored in GlobalError.
        /// </summary>
        public ExportSeal()
        {
            skfutil = SkfUtil.CreateInstance();
            pdfutil = PdfUtil.CreateInstance();
        }

        /// <summary>
        /// 获取provider集合
        /// </summary>
        /// <returns></returns>
        public List<String> GetProviders()
        {
            // This is the top of the key lookup chain. Provider strings feed GetDevNames, device
            // names feed GetAppNames, and application names feed GetConNames and GetFileNames,
            // whose results address certificates, public keys and seals.
            try
            {
                // Clearing first means a later GetLastErr reports only this call's failure, not a
                // message left over from an earlier one.
                reset();
                return skfutil.GetProviders();
            }
            catch (Exception e)
            {
                // Only the message text is kept. The exception type and stack trace are dropped,
                // so callers see just a string through GetLastErr.
                GlobalError.SetError(e.Message);
                // null marks a caught exception, but skfutil's own result also passes through
                // untouched, so a null result alone does not prove an exception occurred.
                return null;
            }
            finally
            {

            }
        }

        /// <summary>
        /// 根据provider获得DevName集合
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public List<String> GetDevNames(String provider)
        {
            try
            {
                reset();
                // The provider string is passed on as given, with no null or empty check here. Any
                // exception skfutil raises for it becomes a null return.
                return skfutil.GetDevNames(provider);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return null;
            }
            finally
            {

            }
        }

        /// <summary>
        /// 获取AppName集合
        /// </summary>
        /// <param name="provider"></param>
        /// <param name="szDevName"></param>
        /// <returns></returns>
        public List<String> GetAppNames(String provider, String szDevName)
        {
            try
            {
                reset();
                // Narrows the lookup one level: a provider plus a device yield the application
                // names that the container, file, seal and PIN calls below require.
                return skfutil.GetAppNames(provider, szDevName);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return null;
            }
            finally
            {

            }
        }

        /// <summary>
        /// 获取ConName集合
        /// </summary>
        /// <param name="provider"></param>
        /// <param name="szDevName"></param>
        /// <param name="szAppName"></param>
        /// <returns></returns>
        public List<String> GetConNames(String provider, String szDevName, String szAppName)
        {
            try
            {
                reset();
                // Names returned here are the conName argument that GetCert and GetPubKey take.
                return skfutil.GetConNames(provider,szDevName,szAppName);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return null;
            }
            finally
            {

            }
        }

        /// <summary>
        /// 获取文件集合
        /// </summary>
        /// <param name="provider"></param>
        /// <param name="szDevName"></param>
        /// <param name="szAppName"></param>
        /// <returns></returns>
        public List<String> GetFileNames(String provider, String szDevName, String szAppName)
        {
            try
            {
                reset();
                // Names returned here are the fileName argument of GetSealData and GetSealPic.
                // ReadSealData instead selects a seal by index.
                return skfutil.GetFileNames(provider,szDevName,szAppName);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return null;
            }
            finally
            {

            }
            
        }

        /// <summary>
        /// 获取证书
        /// </summary>
        /// <param name="provider"></param>
        /// <param name="devName"></param>
        /// <param name="appName"></param>
        /// <param name="conName"></param>
        /// <param name="isSignCert"></param>
        /// <returns></returns>
        public Byte[] GetCert(String provider, String devName, String appName, String conName, bool isSignCert)
        {
            try
            {
                reset();
                // Returns skfutil's certificate bytes without parsing them. isSignCert is
                // forwarded as is, so the choice between the container's certificates is made
                // inside skfutil.
                return skfutil.GetCert(provider,devName,appName,conName,isSignCert);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return null;
            }
            finally
            {

            }
            
        }

        /// <summary>
        /// 获取公钥
        /// </summary>
        /// <param name="provider"></param>
        /// <param name="devName"></param>
        /// <param name="appName"></param>
        /// <param name="conName"></param>
        /// <param name="isSign"></param>
        /// <returns></returns>
        public Byte[] GetPubKey(String provider, String devName, String appName, String conName, bool isSign)
        {
            try
            {
                reset();
                // Uses the same four-level address as GetCert, so one container name from
                // GetConNames serves both calls.
                return skfutil.GetPubKey(provider,devName,appName,conName,isSign);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return null;
            }
            finally
            {

            }
        }

        /// <summary>
        /// 获取印章数据
        /// </summary>
        /// <param name="provider"></param>
        /// <param name="devName"></param>
        /// <param name="appName"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public Byte[] GetSealData(String provider, String devName, String appName, String fileName)
        {
            try
            {
                reset();
                // The seal data and the seal picture are fetched separately with the same file
                // name, and each fetch is a fresh skfutil call.
                return skfutil.GetSealData(provider,devName,appName,fileName);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return null;
            }
            finally
            {

            }
            
        }

        /// <summary>
        /// 获得印章图片数据
        /// </summary>
        /// <param name="provider"></param>
        /// <param name="devName"></param>
        /// <param name="appName"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public Byte[] GetSealPic(String provider, String devName, String appName, String fileName)
        {
            try
            {
                reset();
                // Returns the picture bytes exactly as skfutil gives them, with no image decoding
                // or format check in this class.
                return skfutil.GetSealPic(provider,devName,appName,fileName);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return null;
            }
            finally
            {

            }
            
        }

        /// <summary>
        /// 校验pin，出现异常返回-1
        /// </summary>
        /// <param name="provider"></param>
        /// <param name="devName"></param>
        /// <param name="appName"></param>
        /// <param name="strPin"></param>
        /// <param name="IsUserType"></param>
        /// <returns></returns>
        public int VerifyPin(String provider, String devName, String appName,String strPin, bool IsUserType)
        {
            try
            {
                reset();
                // The -1 from an exception is an ordinary int, no different in type from a value
                // VerifyPIN itself could return. Only in the exception case does GetLastErr then
                // hold this call's exception message.
                return skfutil.VerifyPIN(provider, devName, appName, strPin, IsUserType);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return -1;
            }
            finally
            {

            }
        }

        #region 普通PDF处理及批量处理

        /// <summary>
        /// 根据用户给定的坐标进行单页假节处理
        /// </summary>
        /// <param name="pageIndex进行假节的页码"></param>
        /// <param name="left骑缝章的偏移量"></param>
        /// <param name="top骑缝章纵坐标"></param>
        /// <param name="tbsUrl时间戳URL"></param>
        /// <returns>成功返回true,失败返回false，错误信息使用GetLastErr方法获取</returns>
        public bool SinglePageSignature(int pageIndex,double left,double top, string tbsUrl)
        {
            try
            {
                reset();
                // The page number, coordinates and timestamp URL go to pdfutil unchanged. With no
                // range check here, a bad page shows up only as an exception or as pdfutil's own
                // false.
                return pdfutil.SinglePageSignature(pageIndex, left, top, tbsUrl);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return false;
            }
            finally
            {

            }
        }

        /// <summary>
        /// 多页假节处理
        /// </summary>
        /// <param name="pageRange">需要处理的页码</param>
        /// <param name="left骑缝章偏移量"></param>
        /// <param name="top骑缝章纵坐标"></param>
        /// <param name="tbsUrl"></param>
        /// <returns>成功返回true,失败返回false，错误信息使用GetLastErr方法获取</returns>
        public bool MutilPageSignature(string pageRange, double left, double top,
            string tbsUrl)
        {
            try
            {
                reset();
                // pageRange is passed verbatim and its format is interpreted inside pdfutil. If
                // parsing it throws, the result is false and the text is available from
                // GetLastErr.
                return pdfutil.MutilPageSignature(pageRange, left, top, tbsUrl);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return false;
            }
            finally
            {

            }
        }

        /// <summary>
        /// 骑缝处理
        /// </summary>
        /// <param name="pageIndex进行骑缝处理的页码"></param>
        /// <param name="deviation偏移量"></param>
        /// <param name="IsLandscape是否是横版骑缝"></param>
        /// <param name="tbsUrl"></param>
        /// <returns>成功返回true,失败返回false，错误信息使用GetLastErr方法获取</returns>
        public bool SinglePage(int pageIndex, double deviation, bool IsLandscape,
            string tbsUrl)
        {
            try
            {
                reset();
                // deviation and IsLandscape go straight through. This method adds nothing beyond
                // the error handling shared by all members.
                return pdfutil.SinglePage(pageIndex, deviation, IsLandscape, tbsUrl);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return false;
            }
            finally
            {

            }
        }


        /// <summary>
        /// 部分多页假节，支持连续的几页盖章并生成骑缝章
        /// </summary>
        /// <param name="pageIndex起始页码"></param>
        /// <param name="deviation偏移量"></param>
        /// <param name="IsLandscape是否是横版骑缝"></param>
        /// <param name="tbsUrl"></param>
        /// <returns>成功返回true,失败返回false，错误信息使用GetLastErr方法获取</returns>
        public bool DoublePage(int pageIndex, double deviation, bool IsLandscape,
            string tbsUrl)
        {
            try
            {
                reset();
                // Forwards the starting page with the same deviation and orientation arguments as
                // SinglePage.
                return pdfutil.DoublePage(pageIndex, deviation, IsLandscape, tbsUrl);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return false;
            }
            finally
            {

            }
        }

        /// <summary>
        /// 多页骑缝处理
        /// </summary>
        /// <param name="pageRange需要处理的页码"></param>
        /// <param name="deviation偏移量"></param>
        /// <param name="IsLandscape是否是横版骑缝"></param>
        /// <param name="num骑缝章数量"></param>
        /// <param name="tbsUrl"></param>
        /// <returns>成功返回true,失败返回false，错误信息使用GetLastErr方法获取</returns>
        public bool ManyPage(string pageRange, double deviation, bool IsLandscape,
            uint num, string tbsUrl)
        {
            try
            {
                reset();
                // num is unsigned, so C# callers cannot pass a negative count, but zero still
                // reaches pdfutil unchanged.
                return pdfutil.ManyPage(pageRange, deviation, IsLandscape, num, tbsUrl);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return false;
            }
            finally
            {

            }
        }


        /// <summary>
        /// 根据关键字进行盖章，关键字左侧或者右侧到关键字的间隔
        /// </summary>
        /// <param name="keywords关键字"></param>
        /// <param name="nparam关键字取值"></param>
        /// <param name="L_offset取值即关键字左侧到盖章点的间隔"></param>
        /// <param name="V_offset取值即关键字右侧到盖章点的间隔"></param>
        /// <param name="tbsUrl"></param>
        /// <returns>成功返回true,失败返回false，错误信息使用GetLastErr方法获取</returns>
        public bool KeywordsSignature(string keywords, int nparam, float L_offset,
            float V_offset, string tbsUrl)
        {
            try
            {
                reset();
                // Keywords, nparam and both float offsets are forwarded without conversion. These
                // offsets are float, while the page-based methods above take double coordinates.
                return pdfutil.KeywordsSignature(keywords, nparam, L_offset, V_offset, tbsUrl);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return false;
            }
            finally
            {

            }
        }

        #endregion

        #region PDF相关签名方法
        /// <summary>
        /// 获取签名数据
        /// </summary>
        /// <param name="signIndex"></param>
        /// <returns></returns>
        public string GetSignData(int signIndex)
        {
            try
            {
                reset();
                // Forwards to pdfutil.GetSignatureData. signIndex is neither checked nor shifted
                // here, so the index base is whatever pdfutil uses.
                return pdfutil.GetSignatureData(signIndex);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return null;
            }
            finally
            {
            }
        }

        /// <summary>
        /// 获取签章数量
        /// </summary>
        /// <returns></returns>
        public int GetSignCount()
        {
            try
            {
                reset();
                // A signature count cannot be negative, so the -1 for an exception stands apart
                // from any real count. pdfutil's own result is returned unchanged.
                return pdfutil.GetSignCount();
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return -1;
            }
            finally
            {
            }
        }

        /// <summary>
        /// 获取指定位置的签章姓名
        /// </summary>
        /// <param name="signIndex"></param>
        /// <returns></returns>
        public string GetSignName(int signIndex)
        {
            try
            {
                reset();
                // Returns the name string from pdfutil; null here means a caught exception unless
                // pdfutil itself returned null.
                return pdfutil.GetSignName(signIndex);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return null;
            }
            finally
            {
            }
        }

        /// <summary>
        /// 获取签章所在的页码
        /// </summary>
        /// <param name="signIndex"></param>
        /// <returns></returns>
        public int GetSignPageIndex(int signIndex)
        {
            try
            {
                reset();
                // -1 is the exception case. Any other value is the page number exactly as pdfutil
                // reports it.
                return pdfutil.GetSignPageIndex(signIndex);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return -1;
            }
            finally
            {
            }
        }

        /// <summary>
        /// 删除（撤销）签章
        /// </summary>
        /// <param name="signIndex"></param>
        /// <returns></returns>
        public bool RemoveSign(int signIndex)
        {
            try
            {
                reset();
                // Returns pdfutil's bool. A false without an exception leaves GlobalError as reset
                // left it, unless pdfutil records a message itself.
                return pdfutil.RemoveSign(signIndex);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return false;
            }
            finally
            {
            }
        }

        #endregion

        #region PDF添加注释
        /// <summary>
        /// 添加文本注释
        /// </summary>
        /// <param name="pageIndex整型-指定页码从1开始"></param>
        /// <param name="llx浮点型-矩形下边界x坐标"></param>
        /// <param name="lly浮点型-矩形下边界y坐标"></param>
        /// <param name="urx浮点型-矩形上边界x坐标"></param>
        /// <param name="ury浮点型-矩形上边界y坐标"></param>
        /// <param name="title字符型-标题"></param>
        /// <param name="text字符型-直接显示为文本"></param>
        /// <returns></returns>
        public bool TextAnnotation(int pageIndex, float llx, float lly, float urx, float ury,
                    string title, string text)
        {
            try
            {
                reset();
                // Forwards to pdfutil.TextAnnotaion. The corner coordinates are passed without
                // checking that llx is below urx or lly below ury.
                return pdfutil.TextAnnotaion(pageIndex, llx, lly, urx, ury, title, text);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// 删除文本注释
        /// </summary>
        /// <param name="pageIndex页码从1开始"></param>
        /// <returns></returns>
        public bool RemoveAnnotaion(int pageIndex)
        {
            try
            {
                reset();
                // Takes only a page number, so the set of annotations it removes on that page is
                // decided by pdfutil.
                return pdfutil.RemoveAnnotaion(pageIndex);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return false;
            }
            finally
            {
            }
            
        }

        /// <summary>
        /// 获取文本注释
        /// </summary>
        /// <param name="pageIndex页码从1开始"></param>
        /// <returns></returns>
        public List<string> GetAnnotaions(int pageIndex)
        {
            try
            {
                reset();
                // Returns pdfutil's list as is. Here too, null means a caught exception unless
                // pdfutil itself returned null.
                return pdfutil.GetAnnotaions(pageIndex);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return null;
            }
            finally
            {
            }
        }

        #endregion

        #region PDF添加水印
        /// <summary>
        /// 添加图片水印
        /// </summary>
        /// <param name="pageIndex水印所在的页码，从1开始"></param>
        /// <param name="imgPath水印图片文件全路径"></param>
        /// <param name="left水印距页面左边的距离从1开始"></param>
        /// <param name="top水印距离页面上边的距离从1开始"></param>
        /// <param name="alpha水印透明度0-10"></param>
        /// <param name="rotate水印旋转角度0-360"></param>
        /// <returns></returns>
        public bool AddPicWaterMark(int pageIndex, String imgPath, float left, float top,
            uint alpha, float rotate)
        {
            try
            {
                reset();
                // Maps to the path-based AddPicWaterMark_ImgPath, so reading the image file
                // happens inside pdfutil, and a missing file fails there.
                return pdfutil.AddPicWaterMark_ImgPath(pageIndex, imgPath, left, top, alpha, rotate);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// 添加文字水印
        /// </summary>
        /// <param name="pageIndex水印所在页码从1开始"></param>
        /// <param name="waterMarkText水印文字"></param>
        /// <param name="alpha透明度0-10"></param>
        /// <param name="rotate水印旋转角度0-360"></param>
        /// <returns></returns>
        public bool AddTextWaterMark(int pageIndex, String waterMarkText,
            uint alpha, float rotate)
        {
            try
            {
                reset();
                // alpha is unsigned and rotate is a float. Both are passed unscaled, so the 0-10
                // and 0-360 ranges in the summary are not enforced in this class.
                return pdfutil.AddTextWaterMark(pageIndex, waterMarkText, alpha, rotate);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return false;
            }
            finally
            {

            }
        }

        /// <summary>
        /// 去除水印
        /// </summary>
        /// <param name="pageIndex页码从1开始"></param>
        /// <returns></returns>
        public bool RemoveWaterMark(int pageIndex)
        {
            try
            {
                reset();
                // Removal is per page; the page number is forwarded unchanged.
                return pdfutil.RemoveWaterMark(pageIndex);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return false;
            }
            finally
            {
            }
        }
        #endregion

        /// <summary>
        /// 判断是否插入UK
        /// </summary>
        /// <param name="provider">key的提供商</param>
        /// <returns></returns>
        public int IsUKIn(String provider)
        {
            try
            {
                reset();
                // The result is an int rather than a bool. -1 marks an exception, and any other
                // value is skfutil's own result.
                return skfutil.IsUkIn(provider);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return -1;
            }
            finally
            {
            }
        }

        /// <summary>
        /// 读取印章数量
        /// </summary>
        /// <param name="provider"></param>
        /// <param name="devName"></param>
        /// <param name="appName"></param>
        /// <returns></returns>
        public int GetSealCount(String provider,String devName,String appName)
        {
            try
            {
                reset();
                // -1 marks an exception. A real seal count from skfutil is returned unchanged.
                return skfutil.GetSealCount(provider, devName, appName);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return -1;
            }
            finally
            {

            }
        }

        /// <summary>
        /// 读取印章信息
        /// </summary>
        /// <param name="provider"></param>
        /// <param name="devName"></param>
        /// <param name="appName"></param>
        /// <param name="nIndex">从1开始</param>
        /// <returns></returns>
        public String ReadSealData(String provider, String devName, String appName,int nIndex)
        {
            try
            {
                reset();
                // nIndex is passed without shifting, so the 1-based numbering in the summary is
                // what skfutil receives. If GetSealCount returns 3, indexes 1, 2 and 3 are the
                // valid ones.
                return skfutil.ReadSealData(provider,devName,appName,nIndex);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return null;
            }
            finally
            {
            }
        }

        /// <summary>
        /// 获取错误信息
        /// </summary>
        /// <returns></returns>
        public String GetLastErr()
        {
            // Does not call reset, because clearing here would erase the message it is meant to
            // return. Any other member called in between clears it, so read it straight after the
            // failing call.
            try
            {
                return GlobalError.GetErrorMsg();
            }
            catch
            {
                // Fallback used when reading the stored message throws.
                return "不明确错误！";
            }
            finally
            {
            }
        }

        #region 普通PDF文件操作

        /// <summary>
        /// 根据提供的PDF文档名和密码打开文档，错误信息使用GetLastErr获取。
        /// </summary>
        /// <param name="filePath">要打开的文档名</param>
        /// <param name="passWord">用户口令</param>
        /// <param name="DestPath"></param>
        /// <returns>成功-true，失败-false</returns>
        public bool openfile(String filePath, String passWord,String DestPath)
        {
            try
            {
                reset();
                // The path, password and DestPath are forwarded as given. A successful open is
                // what the paging, signing, annotation and watermark methods rely on for a current
                // document.
                return pdfutil.OpenFile(filePath, passWord, DestPath);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// 另存文档，错误信息通过调用GetLastErr获取。
        /// </summary>
        /// <param name="filePath">新的文档名</param>
        /// <returns>成功-true，失败-false</returns>
        public bool saveas(String filePath)
        {
            try
            {
                reset();
                // Writes the current document to a new path, while SaveFile writes back to the
                // file that was opened.
                return pdfutil.SaveAs(filePath);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return false;
            }
            finally
            {

            }
        }
        /// <summary>
        /// 重新保存之前打开的文件。
        /// </summary>
        /// <returns>成功-true，失败-false</returns>
        public bool SaveFile()
        {
            try
            {
                reset();
                // Takes no path, so it relies on pdfutil still holding the file opened by
                // openfile.
                return pdfutil.SaveFile();
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return false;
            }
            finally
            {
            }
        }
        /// <summary>
        /// 关闭文档。
        /// </summary>
        /// <returns>成功-true，失败-false</returns>
        public bool CloseFile()
        {
            try
            {
                reset();
                // Closing goes through the same reset-and-catch path. Calls made afterwards that
                // need a document depend on pdfutil to report that none is open.
                return pdfutil.CloseFile();
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// 获取当前PDF文档总页数。
        /// </summary>
        /// <returns>当前PDF文档总页数</returns>
        public Int64 GetPageCount()
        {
            try
            {
                reset();
                // Returns Int64, and -1 marks an exception, which cannot be a real page count.
                return pdfutil.GetPageCount();
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                // -1 here, like the other numeric sentinels, is the only signal of failure besides
                // the message in GetLastErr.
                return -1;
            }
            finally
            {
            }
        }

        /// <summary>
        /// 获取当前PDF文档中正在显示的页码。
        /// </summary>
        /// <returns></returns>
        public Int64 GetCurrentPageNo()
        {
            try
            {
                reset();
                // The current page is navigation state kept in pdfutil and moved by GoToPage and
                // the other GoTo methods.
                return pdfutil.GetCurrentPageNo();
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return -1;
            }
            finally
            {
            }
            
        }

        /// <summary>
        /// 转到指定页
        /// </summary>
        /// <param name="page_index">要跳转的页号</param>
        public bool GoToPage(Int64 page_index)
        {
            try
            {
                reset();
                // page_index is passed unchecked, so its base and what happens past the last page
                // are left to pdfutil.
                return pdfutil.GoToPage(page_index);
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// 转到下一页
        /// </summary>
        public bool GoToNextPage()
        {
            try
            {
                reset();
                // Returns pdfutil's bool, so reaching the end of the document is reported however
                // pdfutil chooses.
                return pdfutil.GoToNextPage();
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return false;
            }
            finally
            {
            }
            
        }

        /// <summary>
        /// 转到上一页
        /// </summary>
        public bool GoToPrevPage()
        {
            try
            {
                reset();
                // Mirrors GoToNextPage in the other direction, with the same handling of results
                // and exceptions.
                return pdfutil.GoToPrevPage();
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return false;
            }
            finally
            {
            }
        }
        /// <summary>
        /// 转到第一页。
        /// </summary>
        public void GoToFirstPage()
        {
            // This method is void, so an exception can only be seen through GetLastErr; unlike
            // GoToNextPage, there is no bool to test.
            try
            {
                reset();
                pdfutil.GoToFirstPage();
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
            }
            finally
            {
            }
        }
        /// <summary>
        /// 转到最后一页
        /// </summary>
        public void GoToLastPage()
        {
            try
            {
                // Also void, so after calling it, check GetLastErr to learn whether pdfutil threw.
                reset();
                pdfutil.GoToLastPage();
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
            }
            finally
            {
            }
        }

        /// <summary>
        /// 打印当前PDF文档
        /// </summary>
        public bool PrintFile()
        {
            try
            {
                reset();
                // An exception while printing gives false with the text in GetLastErr. A false
                // from pdfutil itself passes through unchanged.
                return pdfutil.PrintFile();
            }
            catch (Exception e)
            {
                GlobalError.SetError(e.Message);
                return false;
            }
            finally
            {
            }
            
        }
        #endregion
        #region 回滚错误

        /// <summary>
        /// The only place where GlobalError is cleared. Every public member except GetLastErr and
        /// the constructor calls it before using a helper, so the stored error reflects only the
        /// latest call.
        /// </summary>
        private void reset()
        {
            GlobalError.ClearError();
        }

        #endregion

    }

}
