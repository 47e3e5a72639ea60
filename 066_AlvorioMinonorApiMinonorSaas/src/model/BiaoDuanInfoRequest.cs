/*
 * Carries nine String fields for a request, filled either by the nine-argument constructor or by
 * one setter per field, and returned as stored by the matching getters. The class enforces no
 * relation between them, so fabaoguid, fabaono and fabaoname, for instance, can be set
 * independently and need not match. Any field not assigned stays null.
 */
using System;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    /// <summary>
    /// 标段上报请求参数
    /// </summary>
    public class BiaoDuanInfoRequest
    {
        /// <summary>
        /// The guid fields are plain Strings; no format is checked, so any text, including an empty
        /// string, is accepted.
        /// </summary>
        private String biaoduanguid;
        private String biaoduanno;
        private String biaoduanname;
        private String fabaono;
        private String fabaoname;
        private String jianshedanwei;
        private String dailiname;
        private String projectjiaoyitype;
        /// <summary>
        /// Declared last, and also the last constructor parameter, so the constructor's parameter
        /// order follows the field declaration order.
        /// </summary>
        private String fabaoguid;

        /// <summary>
        /// Lets an instance start with all nine fields null and be filled by setters.
        /// </summary>
        public BiaoDuanInfoRequest() { }

        /// <summary>
        /// With nine String parameters in a row, an argument in the wrong slot still compiles.
        /// Callers must follow the order biaoduanguid, biaoduanno, biaoduanname, fabaono,
        /// fabaoname, jianshedanwei, dailiname, projectjiaoyitype, fabaoguid.
        /// </summary>
        public BiaoDuanInfoRequest(
            String biaoduanguid,
            String biaoduanno,
            String biaoduanname,
            String fabaono,
            String fabaoname,
            String jianshedanwei,
            String dailiname,
            String projectjiaoyitype,
            String fabaoguid)
        {
            this.biaoduanguid = biaoduanguid;
            this.biaoduanno = biaoduanno;
            this.biaoduanname = biaoduanname;
            this.fabaono = fabaono;
            this.fabaoname = fabaoname;
            this.jianshedanwei = jianshedanwei;
            this.dailiname = dailiname;
            this.projectjiaoyitype = projectjiaoyitype;
            this.fabaoguid = fabaoguid;
        }

        public String getBiaoduanguid()
        {
            return biaoduanguid;
        }

        public void setBiaoduanguid(String biaoduanguid)
        {
            this.biaoduanguid = biaoduanguid;
        }

        public String getBiaoduanno()
        {
            return biaoduanno;
        }

        public void setBiaoduanno(String biaoduanno)
        {
            this.biaoduanno = biaoduanno;
        }

        public String getBiaoduanname()
        {
            return biaoduanname;
        }

        public void setBiaoduanname(String biaoduanname)
        {
            this.biaoduanname = biaoduanname;
        }

        public String getFabaono()
        {
            return fabaono;
        }

        public void setFabaono(String fabaono)
        {
            this.fabaono = fabaono;
        }

        public String getFabaoname()
        {
            return fabaoname;
        }

        public void setFabaoname(String fabaoname)
        {
            this.fabaoname = fabaoname;
        }

        public String getJianshedanwei()
        {
            return jianshedanwei;
        }

        public void setJianshedanwei(String jianshedanwei)
        {
            this.jianshedanwei = jianshedanwei;
        }

        public String getDailiname()
        {
            return dailiname;
        }

        public void setDailiname(String dailiname)
        {
            this.dailiname = dailiname;
        }

        public String getProjectjiaoyitype()
        {
            return projectjiaoyitype;
        }

        public void setProjectjiaoyitype(String projectjiaoyitype)
        {
            this.projectjiaoyitype = projectjiaoyitype;
        }

        public String getFabaoguid()
        {
            return fabaoguid;
        }

        public void setFabaoguid(String fabaoguid)
        {
            this.fabaoguid = fabaoguid;
        }
    }
}
