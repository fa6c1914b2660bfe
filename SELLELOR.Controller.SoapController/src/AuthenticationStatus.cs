namespace SELLELOR.Controller.SoapController
{
    /// <summary>
    /// Whether the device the workflows go to authenticated the user information (the device SOAP layer's answer
    /// that the workflow converter reads).
    /// </summary>
    public enum AuthenticationStatus
    {
        NOT_AUTHENTICATED,
        USER_INFO_AUTHENTICATED
    }
}
