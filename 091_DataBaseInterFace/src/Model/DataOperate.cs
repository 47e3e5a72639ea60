/*
 * Converts a Dwgc's ListFbfx and ListRcjhzMx to and from its binaryArr bytes with protobuf-net,
 * and supplies that library from an embedded resource. The static constructor hooks
 * AppDomain.AssemblyResolve, so a failed lookup of protobuf-net is answered with the DLL bytes
 * from the resource. InitialByte packs the lists into binaryArr; InitialDwgc later clears them
 * through DeleteData and refills them from those bytes. All three act only on a Dwgc whose Lb is 3
 * and return at once for any other value.
 */
using System;
using System.Reflection;

namespace DataBaseInterFace.Model
{
    public class DataOperate
    {
        /// <summary>
        /// Cached after the first successful load and reused by each later resolve.
        /// </summary>
        static Assembly assProtobuf;
        static MethodInfo method_der;
        static MethodInfo method_ser;

        static DataOperate()
        {
            // Registered for the whole AppDomain the first time DataOperate is used, and it stays
            // registered.
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
        }

        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Any request whose name begins with protobuf-net gets the embedded copy, whatever
            // version it asks for.
            if (args.Name.StartsWith("protobuf-net"))
            {
                // Called only to load assProtobuf; a null fullname skips the type lookup.
                GetSerType(null);
                return assProtobuf;
            }
            return null;
        }

        /// <summary>
        /// 反序列化二进制数据
        /// </summary>
        /// <param name="dwgc"></param>
        /// <returns></returns>
        public static bool InitialDwgc(Dwgc dwgc)
        {
            if (dwgc.Lb != 3)
            {
                return true;
            }
            // Data that is already expanded is left alone; further calls do nothing until
            // DeleteData resets the flag.
            if (dwgc.hasInitial)
            {
                return true;
            }
            try
            {
                //反序列化数据先清空 再增加
                DeleteData(dwgc);
                using (System.IO.MemoryStream MS = new System.IO.MemoryStream(dwgc.binaryArr))
                {
                    // protobuf builds temp without running its constructor, so lists that are
                    // absent from the bytes stay null, which is why the null checks follow.
                    Dwgc temp = ProtoBuf.Serializer.Deserialize<Dwgc>(MS);
                    
                    if (temp.ListFbfx != null)
                    {
                        dwgc.ListFbfx.AddRange(temp.ListFbfx);
                    }
                    if (temp.ListRcjhzMx != null)
                    {
                        dwgc.ListRcjhzMx.AddRange(temp.ListRcjhzMx);
                    }
                }
                dwgc.hasInitial = true;
                return true;
            }
            catch (System.Exception ex)
            {
                // The caught exception is replaced, and only its message is kept.
                throw new Exception("反序列化数据失败：" + ex.Message);
            }
        }

        /// <summary>
        /// 序列化二进制数据
        /// </summary>
        /// <param name="dwgc"></param>
        /// <returns></returns>
        public static bool InitialByte(Dwgc dwgc)
        {
            if (dwgc.Lb != 3)
            {
                return true;
            }
            try
            {
                using (System.IO.MemoryStream MS = new System.IO.MemoryStream())
                {
                    // Only members marked ProtoMember, ListFbfx and ListRcjhzMx, are written to
                    // the bytes.
                    ProtoBuf.Serializer.Serialize(MS, dwgc);
                    dwgc.binaryArr = MS.ToArray();
                }
                return true;
            }
            catch (System.Exception ex)
            {
                throw new Exception("序列化数据失败：" + ex.Message);
            }
        }

        /// <summary>
        /// 清展&特殊字段时需要清空数据
        /// </summary>
        /// <param name="dwgc"></param>
        public static void DeleteData(Dwgc dwgc)
        {
            if (dwgc.Lb != 3)
            {
                return;
            }
            foreach (var child in dwgc.ListFbfx)
            {
                // Each row's Children and ListRcj are emptied before the lists themselves are
                // cleared.
                child.Children.Clear();
                child.ListRcj.Clear();
            }
            dwgc.ListFbfx.Clear();
            dwgc.ListRcjhzMx.Clear();
            // Reset so that the next InitialDwgc deserializes again.
            dwgc.hasInitial = false;
        }

        private static Type GetSerType(string fullname)
        {
            if (assProtobuf == null)
            {
                var stream_ser = Assembly.GetExecutingAssembly().GetManifestResourceStream("DataBaseInterFace.protobuf-netcore.dll");
                var len = (int)stream_ser.Length;
                byte[] bb = new byte[len];
                // A short read returns null and leaves assProtobuf null, so the next call tries
                // the load again.
                if (stream_ser.Read(bb, 0, len) != len)
                {
                    return null;
                }
                assProtobuf = Assembly.Load(bb);
            }

            Type tp = null;
            if (!string.IsNullOrEmpty(fullname))
            {
                tp = assProtobuf.GetType(fullname);
            }
            return tp;
        }

        private static MethodInfo GetMethod(bool isser)
        {
            if (isser)
            {
                if (method_ser == null)
                {
                    // Finds the generic Serialize overload with two parameters whose first is
                    // Stream, closes it over Dwgc and caches it in method_ser.
                    var methods = GetSerType("ProtoBuf.Serializer").GetMethods();
                    foreach (var method in methods)
                    {
                        if (method.IsGenericMethod)
                        {
                            if (method.Name == "Serialize")
                            {
                                var paramarr = method.GetParameters();
                                if (paramarr.Length == 2 && paramarr[0].ParameterType == typeof(System.IO.Stream))
                                {
                                    method_ser = method.MakeGenericMethod(typeof(Dwgc));
                                    break;
                                }
                            }
                        }
                    }
                }
                return method_ser;
            }
            if (method_der == null)
            {
                // Looks up the Deserialize(Type, Stream) overload once and caches it in
                // method_der.
                method_der = GetSerType("ProtoBuf.Serializer").GetMethod("Deserialize", new Type[] { typeof(Type), typeof(System.IO.Stream) });
            }
            return method_der;
        }
    }
}
