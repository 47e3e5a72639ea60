/*
 * Declares the session contract through which callers reach two workset managers, raise or
 * minimize the application window, open, register or destroy documents by Guid, save, read and set
 * an Area string, test the connection and shut down.
 */
using System;
using BriraLin.GclZaojiaAPIV3.DB;

namespace BriraLin.GclZaojiaAPIV3.Zaojia
{
    public interface IZaojiaSession
    {
        IWorksetManager WorksetManager { get; }
        IWorksetManager JsWorksetManager { get; }

        void ActivateZaoJia();
        void MinimizeZaoJia();
        void OpenLastWorkset(Guid guid);
        void OpenLastJsWorkset(Guid guid);
        void RegisterDoc(Guid guid);
        void DestroyDocId(Guid guid);
        void Save();
        String Area { get; set; }

        bool TestConnect();
        void OnShutdown();

        // 当前傲建中是否打开了项目
        bool IsProjectOpenedInZaoJia(ProjectInfo proInfo);

        // 打开傲建中已经打开的项目
        bool OpenProjectExistedInZaoJia(Guid docId);
    }
}
