namespace Fenvevo.Account.Applications.SyreDor.Resources {
    /// <summary>
    /// Names this add-in's string resources (StringResource.resx); the Activator registers them with
    /// the host's ResourceService, through which the Account plug-ins read them.
    /// </summary>
    internal class StringResource {
    }
}
