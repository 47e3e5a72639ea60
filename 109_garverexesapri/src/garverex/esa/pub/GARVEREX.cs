/*
 * Holds the public entry point config, plus key-usage bit flags and configuration key and value
 * constants. config starts the native core and stores the license once, then passes any non-null
 * dictionary to CfgHolder.initConfig on every call.
 */
using garverex.esa.pri;
using System.Collections.Generic;
using System;

namespace garverex.esa.pub
{
    public class GARVEREX
    {
        public static void config(Dictionary<String, Object> config, String license)
        {
            // Only the first call initializes the core and records the license; a license given on
            // a later call is ignored.
            if (inited == false)
            {
                CoreBrg.initCore();

                #region  configSetPart

                #region license
                // init or replace the proccess build register info : pcp
                CfgHolder.setPCP(license);
                #endregion

                #endregion

                inited = true;

            }

            if (config != null)
            {
                CfgHolder.initConfig(config);
            }
        }
        public GARVEREX()
        {
        }

        /// <summary>
        /// Key-usage bits checked by CertSet.byKeyUsage. The flags combine with |, e.g.
        /// digitalSignature|keyEncipherment is 0xA0.
        /// </summary>
        public static readonly int digitalSignature = 0x80;
        public static readonly int nonRepudiation = 0x40;

        public static readonly int keyEncipherment = 0x20;
        public static readonly int dataEncipherment = 0x10;

        public static readonly int keyAgreement = 0x8;
        public static readonly int keyCertSign = 0x4;

        public static readonly int cRLSign = 0x2;
        public static readonly int encipherOnly = 0x1;

        public static readonly int decipherOnly = 0x8000;
        /// <summary>
        /// Shares bit 0x40 with nonRepudiation, so either name selects the same usage.
        /// </summary>
        public static readonly int contentCommitment = 0x40;


        //config

        //config key
        public static readonly String ESA_CFG_K_RUNMODE = "ESA_CFG_RUNMODE";
        public static readonly String ESA_CFG_K_USECSPALIAS = "useAlias";
        public static readonly String ESA_CFG_K_CSPALIAS = "cspAlias";
        public static readonly String ESA_CFG_K_RSASIGN_DEFHASLALG = "ESA_CFG_RSASIGN_DEFHASLALG";


        //config value
        public static readonly int ESA_CFG_V_RUNMODE_AUTO = 1;
        public static readonly int ESA_CFG_V_RUNMODE_MINT = 2;
        /// <summary>
        /// This is the only run-mode value CfgHolder tests for; the other values select CSP mode.
        /// </summary>
        public static readonly int ESA_CFG_V_RUNMODE_MSKF = 4;

        /// <summary>
        /// Set to true by the first config call and never reset here.
        /// </summary>
        public static bool inited = false;

    }
}
