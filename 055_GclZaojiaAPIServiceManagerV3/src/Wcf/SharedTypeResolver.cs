/*
 * Supplies a DataContractResolver that a DataContractSerializer can use when it maps types to
 * xsi:type names and back during serialization.
 */
using System;
using System.Runtime.Serialization;
using System.Xml;

namespace GclZaojiaAPI.ServiceManagerV3.Wcf
{
    /// <summary>
    /// 全局依赖通用类型处理器
    /// </summary>
    public class SharedTypeResolver : DataContractResolver
    {
        /// <summary>
        /// Claims to have resolved every type, but hands back a null name and a null namespace for
        /// each one.
        /// </summary>
        public override bool TryResolveType(Type dataContractType, Type declaredType, DataContractResolver knownTypeResolver, out XmlDictionaryString typeName, out XmlDictionaryString typeNamespace)
        {
            typeName = null;
            typeNamespace = null;
            return true;
        }
        /// <summary>
        /// Maps no incoming type name to a CLR type, and returns null for every name.
        /// </summary>
        public override Type ResolveName(string typeName, string typeNamespace, Type declaredType, DataContractResolver knownTypeResolver)
        {
            return null;
        }
    }
}
