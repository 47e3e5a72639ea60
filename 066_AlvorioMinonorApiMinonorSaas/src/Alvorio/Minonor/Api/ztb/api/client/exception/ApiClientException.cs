/*
 * Exception type for client errors, built with or without a message.
 */
using System;
namespace Alvorio.Minonor.Api.ztb.api.client.exception
{

	public class ApiClientException : Exception
	{

		public ApiClientException() : base()
		{
		}

		public ApiClientException(string message) : base(message)
		{
		}


	}

}
