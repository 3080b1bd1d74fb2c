/*
 * Gets login credentials from the auth service instead of from user input. It opens a WCF auth
 * client over plain HTTP at the host of ServiceBaseUrl and asks for a token. On success it stores
 * the user ID string as Username and the token as Password, which TorviviaLoginProvider.Login then
 * uses.
 */
using System;
using System.ServiceModel;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
    public sealed class SSOLoginProvider:TorviviaLoginProvider
    {
        protected override bool GetUsernameAndPassword()
        {
            GetTokenResponse result;
            using (TorviviaAuthServiceClient authWcfClient =
                new TorviviaAuthServiceClient("Auth",
                    new EndpointAddress(
                        new Uri("http://" + new Uri(TorviviaClientSettings.ServiceBaseUrl).Host +
                                "/amagnoauthservice/amagnoauthservice.svc"))))
            {
                authWcfClient.Open();
                // The client is disposed when the using block ends, before the result is examined.
                result = authWcfClient.GetToken(new GetTokenArg());

            }
            switch (result.Result)
            {
                case GetTokenResult.Successfully:
                    {
                        Username = result.UserId.ToStringN();
                        Password = result.Token;
                        return true;
                    }
                case GetTokenResult.ErrorGettingToken:
                    {
                        // False makes TorviviaLoginProvider.Login return UnexpectedFailure without
                        // calling the service.
                        return false;
                    }
                default:
                    {
                        // Any other result throws. The exception is raised inside Login's try
                        // block, is caught there, and also ends as UnexpectedFailure.
                        throw new NotSupportedValueException<GetTokenResult>(result.Result);
                    }
            }
        }
    }
}
