namespace Fenvevo.Host.Applications.HostDiscoveryApp.Resources
{
    /// <summary>The discovery plug-in's strings (StringResource.resx); the Activator registers them by this type's name.</summary>
    internal class StringResource
    {
    }

    /// <summary>The discovery plug-in's images (ImageResource.resx).</summary>
    internal class ImageResource
    {
    }
}
