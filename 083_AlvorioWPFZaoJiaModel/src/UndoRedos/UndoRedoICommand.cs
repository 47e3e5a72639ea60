using System;

namespace Alvorio.WPF.ZaoJia.Model.UndoRedos
{
   /// <summary>
   /// Commands are disposable, so dropping one from the undo history should dispose it.
   /// </summary>
   public interface UndoRedoICommand:IDisposable
    {
       /// <summary>
       /// 获取数量
       /// </summary>
       /// <returns></returns>
        int GetCount();
       /// <summary>
       /// 执行命令
       /// </summary>
        void Execute();
       /// <summary>
       /// 撤销命令
       /// </summary>
        void UnExecute();
       /// <summary>
       /// 清除
       /// </summary>
        void SaveNewState();
    }
}
