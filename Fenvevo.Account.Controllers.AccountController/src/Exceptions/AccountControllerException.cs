using System;

namespace Fenvevo.Account.Controllers.AccountController.Exceptions
{
    /// <summary>An account operation failed; the message is a localisation key.</summary>
    public class AccountControllerException : Exception
    {
        public AccountControllerException(string message) : base(message) { }
    }

    /// <summary>The device refused or failed an account operation.</summary>
    public class AccountOperatorException : AccountControllerException
    {
        public AccountOperatorException(string message) : base(message) { }
    }

    /// <summary>The login to the device failed.</summary>
    public class AccountAuthenticationException : AccountControllerException
    {
        public AccountAuthenticationException(string message) : base(message) { }
    }
}
