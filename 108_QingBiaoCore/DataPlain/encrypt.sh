#!/bin/sh
# Writes Data/ (read by the program) from DataPlain/ (the readable sources): every file is
# encrypted with the program's own DataBaseInterFace.AES, the cipher EncryptHelper.GetXmlStream
# reverses when Import and QdFunctions read config_import.xml and the schemas.
# Run after building: sh DataPlain/encrypt.sh  (from 108_QingBiaoCore)
set -e
here=$(cd "$(dirname "$0")/.." && pwd)
dll="$here/bin/Debug/DataBaseInterFace.dll"
cd "$here/DataPlain"
find . -type f ! -name '*.sh' | while read -r f; do
  mkdir -p "$here/Data/$(dirname "$f")"
  csharp -e "var t = System.Reflection.Assembly.LoadFrom(\"$dll\").GetType(\"DataBaseInterFace.AES\"); var aes = System.Activator.CreateInstance(t, true); System.IO.File.WriteAllText(\"$here/Data/$f\", (string)t.GetMethod(\"AESEncrypt\", new System.Type[] { typeof(string) }).Invoke(aes, new object[] { System.IO.File.ReadAllText(\"$f\") }));"
done
