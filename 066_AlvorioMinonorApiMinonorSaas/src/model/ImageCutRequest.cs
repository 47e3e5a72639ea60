/*
 * Carries two private strings, filestream and type, set either through the two-argument
 * constructor or through setters, and read back unchanged by the getters.
 */
using System;
using Newtonsoft.Json;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class ImageCutRequest
        {
            private String filestream;
            private String type;

            /// <summary>
            /// Leaves filestream and type null until they are set.
            /// </summary>
            public ImageCutRequest() { }

             /// <summary>
             /// Stores both arguments as given, with no check for null, empty or content.
             /// </summary>
             public ImageCutRequest(String filestream , String type) 
                {
                    this.filestream = filestream;
                    this.type = type;

                }
            //filestream
            public string getFilestream() 
                {
                    return filestream;
                }

            public void setFilestream(String filestream) 
                {
                    this.filestream = filestream;
                }
            //type
            public String getType() 
                {
                    return type;
                }

            public void setType(String type) 
                {
                    this.type = type;
                }

        }
}
