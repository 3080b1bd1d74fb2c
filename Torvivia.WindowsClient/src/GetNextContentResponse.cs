/*
 * Pairs a GetNextContentResult with the content that may come with it, and Content defaults to
 * null for results that deliver nothing.
 */
using System.ServiceModel;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Microsoft.Win32;
using Application = System.Windows.Forms.Application;

namespace Torvivia.WindowsClient
{
    public struct GetNextContentResponse
    {
        public readonly GetNextContentResult Result;
        /// <summary>
        /// Null unless the creator passed content.
        /// </summary>
        public readonly TorviviaContent Content;

        public GetNextContentResponse(GetNextContentResult result, TorviviaContent content = null)
        {
            Result = result;
            Content = content;
        }
    }
}
