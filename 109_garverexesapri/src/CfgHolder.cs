/*
 * Holds process-wide static configuration for the library. It covers the run mode (SKF versus
 * CSP), default hash and symmetric algorithms split by whether the key is SM2, a provider alias
 * table, and the registration values pcp and pci. GARVEREX.config feeds its dictionary through
 * initConfig, and Certificate reads the defaults and the mode on its sign, encrypt and delete
 * calls. All state is static, so a later initConfig or setter call changes behaviour for every
 * caller at once. genPCI sends the stored pcp to the native layer, so setPCP has to run before it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using garverex.esa.pub;


namespace garverex.esa.pri
{
    internal class CfgHolder
    {
        /// <summary>
        /// Signing hash defaults. SM2 keys get the SM2 value, and every other key algorithm shares
        /// the RSA value, which only setDefaultHashAlgForSign can change.
        /// </summary>
        private static GarverexAlg _default_SM2_sign_hash_alg = GarverexAlg.SM3;
        private static GarverexAlg _default_RSA_sign_hash_alg = GarverexAlg.SHA256;

        /// <summary>
        /// Symmetric defaults for envelope encryption, chosen by the same SM2-or-other split; only
        /// the non-SM2 value can be changed.
        /// </summary>
        private static GarverexAlg _default_SM2_Enc_symm_Alg_ = GarverexAlg.SM4;
        private static GarverexAlg _default_RSA_Enc_symm_Alg_ = GarverexAlg.AES;



        /// <summary>
        /// Keeps the last dictionary passed to initConfig; initConfig itself reads the values
        /// straight from its argument.
        /// </summary>
        private static Dictionary<String, Object> _CFG_ = null;
        

        private static bool modeIsSkf = false;

        private static bool useAlias = true;
        /// <summary>
        /// Maps a display alias to a native provider name. A cspAlias entry in the config replaces
        /// this whole table, which drops the three entries added by the static constructor.
        /// </summary>
        private static Dictionary<String, String> cspAlias = new Dictionary<string, string>();

        private static bool exportKeyAble = true;

        static CfgHolder(){
            cspAlias.Add("RSA软证书", "Microsoft Enhanced Cryptographic Provider v1.0");
            cspAlias.Add("飞天 ePass 3000 GM", "EnterSafe ePass3000GM CSP v1.0");
            cspAlias.Add("SM2软证书", "iTrusChina Cryptographic Service Provider v1.0.0");
        }

        /// <summary>
        /// Each recognised key is optional, and an absent or null value leaves the current setting.
        /// A value must be of the type it is cast to here (int, bool,
        /// Dictionary&lt;String,String&gt;, GarverexAlg). Otherwise the cast throws
        /// InvalidCastException and the keys after it are not applied.
        /// </summary>
        public static void initConfig(Dictionary<String,Object> config) {
            _CFG_ = config;

            Object v;

            config.TryGetValue(GARVEREX.ESA_CFG_K_RUNMODE, out v);
            if (v != null)
            {
                // Only the MSKF value selects SKF mode; AUTO, MINT or any other int falls back to
                // CSP mode.
                if (((int)v) == GARVEREX.ESA_CFG_V_RUNMODE_MSKF)
                {
                    setModeIs_SKF();
                }
                else
                {
                    setModeIs_CSP();
                }
            }

            config.TryGetValue(GARVEREX.ESA_CFG_K_USECSPALIAS, out v);
            if (v!=null)
            {
                useAlias = (bool)v;
            }

            config.TryGetValue(GARVEREX.ESA_CFG_K_CSPALIAS, out v);
            if (v != null)
            {
                cspAlias = (Dictionary<String,String>)v;
            }

            config.TryGetValue(GARVEREX.ESA_CFG_K_RSASIGN_DEFHASLALG, out v);
            if (v != null)
            {
                GarverexAlg hashAlg = (GarverexAlg)v;
                // RSA2048 here stands for every non-SM2 key, because setDefaultHashAlgForSign only
                // tells SM2 apart from the rest.
                setDefaultHashAlgForSign(GarverexAlg.RSA2048, hashAlg);
            }
    }


        private static String[] evdebexSkfCertStoreNames = null;
        /// <summary>
        /// The store list is fetched once and cached; if listStore returns null, the lookup runs
        /// again on the next call.
        /// </summary>
        public static String[] getEvdebexSkfCertStoreNames()
        {
            if (evdebexSkfCertStoreNames == null)
            {
                evdebexSkfCertStoreNames = InnerCertStoreInfo.listStore();
            }
            return evdebexSkfCertStoreNames;
        }

        public static String[] getEvdebexWinCertStoreNames()
        {
            return new String[] { "MY" };
        }



        public static void setModeIs_CSP()
        {
            CfgHolder.modeIsSkf = false;
        }
        public static void setModeIs_SKF()
        {
            CfgHolder.modeIsSkf = true;
        }
        public static bool isSKFMode()
        {
            return modeIsSkf;
        }



        private static String pcp;
        public static void setPCP(String pcp)
        {
            CfgHolder.pcp = pcp;
        }
        public static String getPCP()
        {
            return pcp;
        }

        private static String pci = null;
        /// <summary>
        /// Asks the native layer for a pci value, using the stored pcp. On a zero ret code the
        /// value is cached for getPCI and true is returned; otherwise pci keeps its previous value
        /// and false is returned.
        /// </summary>
        public static bool genPCI()
        {
            garverex.esa.pri.model.resp.@global.PCResp pCResp = garverex.esa.pri.CoreBrg.callNativePC(new garverex.esa.pri.model.req.@global.PCReq() { __pci__ = "0143972F-474C-48A3-BF8C-9DD9A321C622", pcp = CfgHolder.pcp, op = 1, param = "" });
            if (pCResp.ret == 0)
            {
                pci = pCResp.pci;
                return true;
            }
            else
            {
                return false;
            }
        }

        public static String getPCI()
        {
            return pci;
        }
        public static String getIgnorePCI(){
            return "006160C0-ACEC-49A9-B8F4-C09D679415A2";
        }



        /// <summary>
        /// Non-hash algorithms are ignored, the SM2 default is never changed, and SM3 is refused
        /// for the non-SM2 side. For example, (RSA2048, SHA256) is applied, while (RSA2048, SM3)
        /// leaves the RSA default as it was.
        /// </summary>
        public static void setDefaultHashAlgForSign( GarverexAlg asynAlg,GarverexAlg hashAlg)
    {
            if (!InnerUtil.isHashAlg(hashAlg))
            {
                return;
            }

            if (asynAlg == GarverexAlg.SM2)
            {
                return;
            }
            else
            {
                if(hashAlg==GarverexAlg.SM3){
                }else{
                    _default_RSA_sign_hash_alg = hashAlg;
                }
            }
            
        }
        public static GarverexAlg getDefaultHashAlgForSign( GarverexAlg asynAlg)
        {
            return (asynAlg == GarverexAlg.SM2)
                     ? _default_SM2_sign_hash_alg
                     : _default_RSA_sign_hash_alg;
        }

        /// <summary>
        /// Follows the same rules as setDefaultHashAlgForSign but without the SM3 exclusion: any
        /// symmetric algorithm passed with a non-SM2 key becomes the RSA default.
        /// </summary>
        public static void setDefaultSymmAlgForEnc( GarverexAlg asynAlg,  GarverexAlg symmAlg)
    {

            if (!InnerUtil.isSymmAlg(symmAlg))
            {
                return;
            }

            if (asynAlg == GarverexAlg.SM2)
            {
                return;
            }
            else
            {
                _default_RSA_Enc_symm_Alg_ = symmAlg;
            }
            
        }
        public static GarverexAlg getDefaultSymmAlgForEnc( GarverexAlg asynAlg)
        {
            return (asynAlg == GarverexAlg.SM2)
                     ? _default_SM2_Enc_symm_Alg_
                     : _default_RSA_Enc_symm_Alg_;
        }

        /// <summary>
        /// Returns the native provider name for a known alias and returns the input unchanged
        /// otherwise, so native names pass straight through.
        /// </summary>
        public static String prov_alias_to_native(String alias)
        {

                String native;
                cspAlias.TryGetValue(alias, out native);

                if (native != null)
                {
                    return native;
                }
                else
                {
                    return alias;
                }
        }

        /// <summary>
        /// Reverse lookup: each native name is replaced by the first alias whose value equals it,
        /// in dictionary enumeration order, and unmatched names are kept. The result has the same
        /// length and order as the input, e.g. three names in give three strings out.
        /// </summary>
        public static String[] prov_native_to_alias(String[] natives)
        {
            ArrayList alias = new ArrayList();

            foreach(String n in natives){
                    String real =n; 
                    foreach (var item in cspAlias)
                    {
                        if (item.Value.Equals(n))
                        {
                            real = item.Key.ToString();
                            break;
                        }
                        
                    }
                    alias.Add(real);
                }

            return (String[])alias.ToArray(typeof(String));
            }

        }
}
