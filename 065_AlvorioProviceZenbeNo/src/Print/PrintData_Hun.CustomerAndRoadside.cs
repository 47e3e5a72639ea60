/*
 * Adds a flat set of string properties to ReportInfo, nested in ReportData inside PrintData_Hun,
 * which derives from PrintData. Every member is an auto-implemented string property with a public
 * getter and setter, so each value starts as null and takes any string, empty included, without
 * checks. The properties fall into blocks by prefix, and most blocks repeat the same suffixes from
 * Area to Signature. No member here reads another, so they can be assigned in any order.
 */
using Alvorio.WPF.ZaoJia.Print;
namespace Alvorio.Provice.ZenbeNo.Print
{
    public partial class PrintData_Hun : PrintData
    {
        public partial class ReportData
        {
            public partial class ReportInfo
            {
                /// <summary>
                /// The customer requirement block has only the Main, Result and Signature suffixes,
                /// without the Area to Management fields that the check and dispatch blocks carry.
                /// </summary>
                public string CustomerRequirementMain { get;set;}
                
                public string CustomerRequirementResult { get;set;}
                
                public string CustomerRequirementSignature { get;set;}
                
                /// <summary>
                /// The customer application block pairs Area, Summary and Table with
                /// CustomerApplication, a property that has no suffix at all.
                /// </summary>
                public string CustomerApplicationArea { get;set;}
                
                public string CustomerApplicationSummary { get;set;}
                
                public string CustomerApplicationTable { get;set;}
                
                public string CustomerApplication { get;set;}
                
                /// <summary>
                /// Roadside check opens the full nine-suffix pattern of Area, Summary, Table,
                /// Other, Detail, Management, Main, Result and Signature, which the group check,
                /// group road and group dispatch blocks repeat name for name.
                /// </summary>
                public string RoadsideCheckArea { get;set;}
                
                public string RoadsideCheckSummary { get;set;}
                
                public string RoadsideCheckTable { get;set;}
                
                public string RoadsideCheckOther { get;set;}
                
                public string RoadsideCheckDetail { get;set;}
                
                public string RoadsideCheckManagement { get;set;}
                
                public string RoadsideCheckMain { get;set;}
                
                public string RoadsideCheckResult { get;set;}
                
                public string RoadsideCheckSignature { get;set;}

                public string RoadsideDispatchArea { get;set;}
                
                public string RoadsideDispatchSummary { get;set;}
                
                public string RoadsideDispatchTable { get;set;}
                
                public string RoadsideDispatchOther { get;set;}
                
                public string RoadsideDispatchDetail { get;set;}
                
                public string RoadsideDispatchManagement { get;set;}
                
                public string RoadsideDispatchMain { get;set;}
                
                /// <summary>
                /// Unlike the other four nine-field blocks, the result here is named ResultAddress
                /// rather than Result, so the suffix sets differ by that one name.
                /// </summary>
                public string RoadsideDispatchResultAddress { get;set;}
                
                public string RoadsideDispatchSignature { get;set;}

                public string GroupCheckArea { get;set;}
                
                public string GroupCheckSummary { get;set;}
                
                public string GroupCheckTable { get;set;}
                
                public string GroupCheckOther { get;set;}
                
                public string GroupCheckDetail { get;set;}
                
                public string GroupCheckManagement { get;set;}
                
                public string GroupCheckMain { get;set;}
                
                public string GroupCheckResult { get;set;}
                
                public string GroupCheckSignature { get;set;}

                public string GroupRoadArea { get;set;}
                
                public string GroupRoadSummary { get;set;}
                
                public string GroupRoadTable { get;set;}
                
                public string GroupRoadOther { get;set;}
                
                public string GroupRoadDetail { get;set;}
                
                public string GroupRoadManagement { get;set;}
                
                public string GroupRoadMain { get;set;}
                
                public string GroupRoadResult { get;set;}
                
                public string GroupRoadSignature { get;set;}

                /// <summary>
                /// Group dispatch closes the nine-suffix blocks; nothing links the blocks to one
                /// another, so a suffix added to one block does not appear in the others.
                /// </summary>
                public string GroupDispatchArea { get;set;}
                
                public string GroupDispatchSummary { get;set;}
                
                public string GroupDispatchTable { get;set;}
                
                public string GroupDispatchOther { get;set;}
                
                public string GroupDispatchDetail { get;set;}
                
                public string GroupDispatchManagement { get;set;}
                
                public string GroupDispatchMain { get;set;}
                
                public string GroupDispatchResult { get;set;}
                
                public string GroupDispatchSignature { get;set;}

                /// <summary>
                /// The properties from here to the end stand alone, each a single value with no
                /// Area, Table or Signature companions.
                /// </summary>
                public string ReviewRecord { get;set;}
                
                public string AgentComplaintRecord { get;set;}
                
                public string AgentDeadlineRecord { get;set;}
                
                public string AgentLicense { get;set;}
                
                public string AgentReview { get;set;}
                
                public string OrganizationRecord { get;set;}
                
                public string CertificateRecord { get;set;}
                
                /// <summary>
                /// Like every property above it, OpinionRecord stays null until a caller assigns
                /// it, so code reading it must allow for a missing value.
                /// </summary>
                public string OpinionRecord { get;set;}
            }
        }
    }
}
