/*
 * Carries one private string, filestream, set by the one-argument constructor or setFilestream and
 * returned unchanged by getFilestream.
 */
using System;
using Newtonsoft.Json;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class ImageTypeRequest
        {
            private String filestream;


             /// <summary>
             /// Leaves filestream null until it is set.
             /// </summary>
             public ImageTypeRequest() 
                {
                }

            /// <summary>
            /// Stores the argument as given, null included.
            /// </summary>
            public ImageTypeRequest(String filestream)
            {
                this.filestream = filestream;
            }

            //filestream
            public String getFilestream() 
                {
                    return filestream;
                }

            public void setFilestream(String filestream) 
                {
                    this.filestream = filestream;
                }
     }
}
