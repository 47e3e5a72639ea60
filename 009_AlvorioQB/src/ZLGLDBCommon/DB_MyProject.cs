/*
 * Reads and writes the MyProject table through Dapper, picking rows by the CreateGuid column
 * almost everywhere. Most targeted updates also write a date as a yyyy-MM-dd string from
 * DateTime.Now, so those timestamps only keep the day. The listing and counting queries build
 * their where clause as a string that always keeps only IsDelete=0 rows. Rows marked by
 * LogicDeleteByGuid therefore drop out of those lists, while SelectByCreateGuid and
 * CheckByBiaoDuanNo still see them. When GlobalCache reports UserType "2", results narrow to the
 * current user's rows, so that cache must be filled before the queries run.
 */
using Dapper;
using Dapper.Contrib.Extensions;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.ZLGLCommon;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.QB.ZLGLDBCommon
{
    /// <summary>
    /// Data access for MyProject rows; each public method sends one statement and returns rows, a
    /// flag, a count or nothing.
    /// </summary>
    public class DB_MyProject : DB_Base
    {
        /// <summary>
        /// 根据guid查询工程
        /// </summary>
        /// <param name="CreateGuid"></param>
        /// <returns></returns>
        public MyProject SelectByCreateGuid(string CreateGuid)
        {
            // Returns null when no row has this CreateGuid; if several match, only the first row
            // the query yields is returned.
            return connection.Query<MyProject>("select * from MyProject where CreateGuid=@CreateGuid", new { CreateGuid = CreateGuid }).FirstOrDefault();
        }

        /// <summary>
        /// 根据标段号查询
        /// </summary>
        /// <param name="biaoDuanNo"></param>
        /// <returns></returns>
        public bool CheckByBiaoDuanNo(string biaoDuanNo)
        {
            // Counts any row with this BiaoDuanNo, including rows marked IsDelete=1, so a
            // logically deleted section still makes this return true.
            if (connection.GetList<MyProject>("where BiaoDuanNo=@BiaoDuanNo", new { BiaoDuanNo = biaoDuanNo }).ToList().Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 修改工程
        /// </summary>
        /// <param name="updatePrj"></param>
        public void Update(MyProject updatePrj)
        {
            // These twelve columns are always written, so a null or empty value on updatePrj
            // overwrites the stored one.
            string sql = "update MyProject set PrjName=@PrjName,BiaoDuanName=@BiaoDuanName,BiaoDuanNo=@BiaoDuanNo,DyFilePath=@DyFilePath,AddUserGuid=@AddUserGuid,AreaCode=@AreaCode,AreaName=@AreaName,QBAreaCode=@QBAreaCode,LastOperateTime=@LastOperateTime,IsDaYi=@IsDaYi,ProjectType=@ProjectType,BiaoDuanType=@BiaoDuanType";
            // KaiBiaoDate, PrjNo and LastTbFileUpTime are set only when non-empty, so blank values
            // keep what is stored; e.g. PrjNo "" with KaiBiaoDate filled appends only
            // ",KaiBiaoDate=@KaiBiaoDate".
            if (!string.IsNullOrEmpty(updatePrj.KaiBiaoDate))
            {
                sql += " ,KaiBiaoDate=@KaiBiaoDate";
            }
            if (!string.IsNullOrEmpty(updatePrj.PrjNo))
            {
                sql += " ,PrjNo=@PrjNo";
            }
            if (!string.IsNullOrEmpty(updatePrj.LastTbFileUpTime))
            {
                sql += " ,LastTbFileUpTime=@LastTbFileUpTime";
            }
            // The where clause goes after every optional column, so the row is chosen by
            // CreateGuid alone.
            sql += " where CreateGuid=@CreateGuid";
            // All sixteen values are passed each time, whether or not the optional columns made it
            // into the statement.
            connection.Execute(sql, new
            {
                updatePrj.PrjName,
                updatePrj.BiaoDuanName,
                updatePrj.BiaoDuanNo,
                updatePrj.DyFilePath,
                updatePrj.AddUserGuid,
                updatePrj.AreaCode,
                updatePrj.AreaName,
                updatePrj.QBAreaCode,
                updatePrj.LastOperateTime,
                updatePrj.IsDaYi,
                updatePrj.ProjectType,
                updatePrj.BiaoDuanType,
                updatePrj.KaiBiaoDate,
                updatePrj.PrjNo,
                updatePrj.LastTbFileUpTime,
                updatePrj.CreateGuid
            });
        }

        /// <summary>
        /// 创建工程
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public bool Insert(MyProject t)
        {
            // Returns true whenever the insert call returns; a failure surfaces as an exception,
            // not as false.
            connection.Insert<MyProject>(t);
            return true;
        }

        /// <summary>
        /// Same insert, but it runs inside the caller's transaction, which the caller must commit
        /// or roll back.
        /// </summary>
        public bool Insert(MyProject t, System.Data.IDbTransaction transaction)
        {
            connection.Insert<MyProject>(t, transaction);
            return true;
        }

        /// <summary>
        ///  根据标段创建事件进行查询删除标段
        /// </summary>
        /// <param name="CreateGuid"></param>
        public void DeleteByGuid(string CreateGuid)
        {
            // A null CreateGuid removes every row of MyProject; an empty string instead matches
            // only rows whose CreateGuid is empty.
            if (CreateGuid == null)
            {
                connection.Execute("delete from MyProject where 1=1 ");
            }
            else
            {
                connection.Execute("delete from MyProject where 1=1 and CreateGuid=@CreateGuid", new
                {
                    CreateGuid = CreateGuid
                });
            }

        }

        /// <summary>
        ///  根据标段创建事件进行查询逻辑删除标段
        /// </summary>
        /// <param name="CreateGuid"></param>
        public void LogicDeleteByGuid(string CreateGuid)
        {
            // Marks the row instead of removing it; the listing queries filter on IsDelete=0, so
            // the row vanishes from them but stays in the table.
            connection.Execute("update MyProject set IsDelete=1 where 1=1 and CreateGuid=@CreateGuid", new
            {
                CreateGuid = CreateGuid,
                DeleteTime = DateTime.Now.ToString("yyyy-MM-dd")
            });
        }

        /// <summary>
        /// 修改工程状态
        /// </summary>
        /// <param name="CreateGuid"></param>
        /// <param name="IsFinish"></param>
        public void UpdateIsFinish(string CreateGuid, int IsFinish)
        {
            // IsFinish is stored as given; GetFinishCount counts only rows where it is 1 and
            // LastCheckTime is set.
            connection.Execute("update MyProject set IsFinish=@IsFinish,LastOperateTime=@LastOperateTime where 1=1 and CreateGuid=@CreateGuid", new
            {
                CreateGuid = CreateGuid,
                LastOperateTime = DateTime.Now.ToString("yyyy-MM-dd"),
                IsFinish = IsFinish
            });
        }

        /// <summary>
        /// 修改招标文件路径
        /// </summary>
        /// <param name="CreateGuid"></param>
        /// <param name="ZBFilePath"></param>
        public void UpdateZBFilePath(string CreateGuid, string ZBFilePath)
        {
            // Replaces only ZBFilePath and the operate date; a null path clears the column.
            connection.Execute("update MyProject set ZBFilePath=@ZBFilePath,LastOperateTime=@LastOperateTime where 1=1 and CreateGuid=@CreateGuid", new
            {
                CreateGuid = CreateGuid,
                ZBFilePath = ZBFilePath,
                LastOperateTime = DateTime.Now.ToString("yyyy-MM-dd"),
            });
        }

        /// <summary>
        /// 修改投标方案
        /// </summary>
        /// <param name="CreateGuid"></param>
        /// <param name="TbPrjPath"></param>
        public void UpdateTBPrjPath(string CreateGuid, string TbPrjPath)
        {
            // Same pattern for TbPrjPath: the path column and LastOperateTime change, nothing
            // else.
            connection.Execute("update MyProject set TbPrjPath=@TbPrjPath,LastOperateTime=@LastOperateTime where 1=1 and CreateGuid=@CreateGuid", new
            {
                CreateGuid = CreateGuid,
                TbPrjPath = TbPrjPath,
                LastOperateTime = DateTime.Now.ToString("yyyy-MM-dd"),
            });
        }

        /// <summary>
        /// 修改打印文件（pdf）地址
        /// </summary>
        /// <param name="CreateGuid"></param>
        /// <param name="dyFilePath"></param>
        public void UpdateDYFilePath(string CreateGuid, string dyFilePath)
        {
            connection.Execute("update MyProject set DyFilePath=@DyFilePath,LastOperateTime=@LastOperateTime where 1=1 and CreateGuid=@CreateGuid", new
            {
                CreateGuid = CreateGuid,
                DyFilePath = dyFilePath,
                LastOperateTime = DateTime.Now.ToString("yyyy-MM-dd"),
            });
        }

        /// <summary>
        /// 修改投标文件路径
        /// </summary>
        /// <param name="CreateGuid"></param>
        /// <param name="nojmTbFilePath"></param>
        /// <param name="jmTbFilePath"></param>
        /// <param name="nojmJsbFilePath"></param>
        /// <param name="jmJsbFilePath"></param>
        public void UpdateTBFilesPath(string CreateGuid, string nojmTbFilePath, string jmTbFilePath, string nojmJsbFilePath, string jmJsbFilePath)
        {
            // All four path columns are replaced together, so a null argument clears its column
            // even if only one path changed.
            connection.Execute("update MyProject set nojmTbFilePath=@nojmTbFilePath,jmTbFilePath=@jmTbFilePath,nojmJsbFilePath=@nojmJsbFilePath,jmJsbFilePath=@jmJsbFilePath,LastOperateTime=@LastOperateTime where 1=1 and CreateGuid=@CreateGuid", new
            {
                CreateGuid = CreateGuid,
                nojmTbFilePath = nojmTbFilePath,
                jmTbFilePath = jmTbFilePath,
                nojmJsbFilePath = nojmJsbFilePath,
                jmJsbFilePath = jmJsbFilePath,
                LastOperateTime = DateTime.Now.ToString("yyyy-MM-dd"),
            });
        }

        /// <summary>
        /// 修改政监平台标书路径
        /// </summary>
        /// <param name="CreateGuid"></param>
        /// <param name="zjPrjPath"></param>
        public void UpdateZJPrjPath(string CreateGuid, string zjPrjPath)
        {
            // Same single-path pattern for ZJPrjPath plus LastOperateTime.
            connection.Execute("update MyProject set ZJPrjPath=@ZJPrjPath,LastOperateTime=@LastOperateTime where 1=1 and CreateGuid=@CreateGuid", new
            {
                CreateGuid = CreateGuid,
                ZJPrjPath = zjPrjPath,
                LastOperateTime = DateTime.Now.ToString("yyyy-MM-dd"),
            });
        }

        /// <summary>
        /// 修改上次检查时间
        /// </summary>
        /// <param name="CreateGuid"></param>
        public void UpdateLastCheckTime(string CreateGuid)
        {
            // Stamps only LastCheckTime and leaves LastOperateTime alone; GetFinishCount needs
            // this column non-null.
            connection.Execute("update MyProject set LastCheckTime=@LastCheckTime where 1=1 and CreateGuid=@CreateGuid", new
            {
                CreateGuid = CreateGuid,
                LastCheckTime = DateTime.Now.ToString("yyyy-MM-dd"),
            });
        }

        /// <summary>
        /// 记录工程上次保存投标文件时间
        /// </summary>
        /// <param name="CreateGuid"></param>
        public void UpdateLastTbFileUpTime(string CreateGuid)
        {
            // Writes the same day-precision value that Update writes when LastTbFileUpTime is
            // supplied.
            connection.Execute("update MyProject set LastTbFileUpTime=@LastTbFileUpTime where 1=1 and CreateGuid=@CreateGuid", new
            {
                CreateGuid = CreateGuid,
                LastTbFileUpTime = DateTime.Now.ToString("yyyy-MM-dd"),
            });
        }

        /// <summary>
        /// 条件查询
        /// </summary>
        /// <param name="prjName"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="areaName"></param>
        /// <returns></returns>
        public List<MyProject> SelectByCondition(string prjName, string startDate, string endDate, string areaName)
        {
            // Each clause ends in a space so the next "and" stays separated; the leading space
            // lets the fragment follow the table name.
            string sql = " where IsDelete=0 ";
            // User type "2" sees only rows whose AddUserGuid equals the current user's guid from
            // GlobalCache; other types see all rows.
            if (GlobalCache.Instance.UserType == "2")
            {
                sql += "and AddUserGuid= @AddUserGuid ";
            }
            if (!string.IsNullOrEmpty(prjName))
            {
                // prjName is wrapped in % below, so "abc" matches any name containing abc.
                sql += "and PrjName LIKE @PrjName ";
            }
            // The date range is always applied and includes both ends; startDate and endDate go to
            // the database as strings.
            sql += "and CreatDate >= @StartDate and CreatDate <= @EndDate ";
            if (!string.IsNullOrEmpty(areaName))
            {
                sql += "and AreaName = @AreaName";
            }

            // Sorts by isdaYi descending first, then newest CreatDate.
            sql = "select * from MyProject" + sql + " order by isdaYi desc,CreatDate desc";
            return connection.Query<MyProject>(sql, new
            {
                AddUserGuid = GlobalCache.Instance.UserGuid,
                PrjName = "%" + prjName + "%",
                StartDate = startDate,
                EndDate = endDate,
                AreaName = areaName
            }).ToList();
        }

        /// <summary>
        /// 根据关键字查找
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public List<MyProject> SelectByKey(string key)
        {
            // E.g. UserType "2" and key "abc" give " where IsDelete=0 and AddUserGuid=
            // @AddUserGuid and ( PrjName LIKE @Key or BiaoDuanName LIKE @Key) order by CreatDate
            // DESC" with Key "%abc%".
            string sql = " where IsDelete=0 ";
            if (GlobalCache.Instance.UserType == "2")
            {
                sql += "and AddUserGuid= @AddUserGuid ";
            }
            if (!string.IsNullOrEmpty(key))
            {
                // An empty or null key skips this clause, so every visible row is returned.
                sql += "and ( PrjName LIKE @Key or BiaoDuanName LIKE @Key)";
            }
            sql += " order by CreatDate DESC";
            // GetList takes the where-and-order fragment and supplies the select part itself.
            return connection.GetList<MyProject>(sql, new { AddUserGuid = GlobalCache.Instance.UserGuid, Key = "%" + key + "%" }).ToList();
        }


        /// <summary>
        /// 最近打开的项目
        /// </summary>
        /// <param name="top"></param>
        /// <returns></returns>
        public List<MyProject> SelectTopUFPrj(string top)
        {
            string sql = " where IsDelete=0 ";
            if (GlobalCache.Instance.UserType == "2")
            {
                sql += "and AddUserGuid= @AddUserGuid ";
            }
            // LIMIT 0,@Top returns at most top rows, most recently operated first.
            sql += " order by LastOperateTime  desc limit 0,@Top";
            return connection.GetList<MyProject>(sql, new { AddUserGuid = GlobalCache.Instance.UserGuid, Top = top }).ToList();
        }

        /// <summary>
        /// 根据关键字查找
        /// </summary>
        /// <param name="key"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public List<MyProject> SelectByKeyAndDate(string key, string date)
        {
            // date is parsed by Convert.ToDateTime and rewritten as yyyy-MM-dd in the text, so
            // unparsable input throws before any query runs; rows created on or before that day
            // are kept.
            string sql = " where IsDelete=0 and CreatDate <= '" + Convert.ToDateTime(date).ToString("yyyy-MM-dd") + "' ";
            if (GlobalCache.Instance.UserType == "2")
            {
                sql += "and AddUserGuid= @AddUserGuid ";
            }
            if (!string.IsNullOrEmpty(key))
            {
                sql += "and ( PrjName LIKE @Key or BiaoDuanName LIKE @Key)";
            }
            sql += " order by CreatDate DESC";
            return connection.GetList<MyProject>(sql, new { AddUserGuid = GlobalCache.Instance.UserGuid, Key = "%" + key + "%" }).ToList();
        }

        /// <summary>
        /// 完成数量
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public int GetFinishCount(string date)
        {
            // A project counts only if not deleted, created on or before date, checked at least
            // once and marked IsFinish=1.
            string sql = "select * from MyProject where IsDelete=0 and CreatDate <= '" + Convert.ToDateTime(date).ToString("yyyy-MM-dd") + "' and LastCheckTime IS NOT NULL and IsFinish=1 ";
            if (GlobalCache.Instance.UserType == "2")
            {
                sql += "and AddUserGuid= @AddUserGuid ";
            }
            // Whole rows are loaded and counted in memory rather than counted by the database.
            return connection.Query<MyProject>(sql, new { AddUserGuid = GlobalCache.Instance.UserGuid }).ToList().Count;
        }

    }
}
