using System;

namespace Alvorio.Minonor.Api.MinonorSaas.Base
{
    public class EnterpriseFactory
    {

        /// <summary>
        /// 创建对象的工厂方法 
        /// </summary>
        /// <param name="ClsName"></param>
        /// <returns></returns>
        public static IDCEnterprise getInstance(String ClsName)
        {

            try
            {
              
                System.Reflection.Assembly ass = System.Reflection.Assembly.GetExecutingAssembly();
                // ClsName is appended to "Alvorio.Minonor.Api.MinonorSaas.". An unknown name returns
                // null, while a type that is not IDCEnterprise or a failing constructor is wrapped
                // below.
                return (IDCEnterprise)ass.CreateInstance("Alvorio.Minonor.Api.MinonorSaas." + ClsName);
            }
            catch (Exception ex)
            {
                throw new Exception("创建 对象实例 异常，请检查配置参数 -->>", ex);
            }
        }
      
    }
}
