// Stand-in for the workbench's device adaptor parameters (Fenvevo.Core.Adaptors): how a device is reached,
// here only over SOAP (the device's service address and the SOAP timeout).
using Fenvevo.Core.Adaptors.Soap;

namespace Fenvevo.Core.Adaptors
{
    public class AdaptorParams
    {
        public AdaptorParams(SoapParams soapParams)
        {
            this.AdaptorSoapParams = soapParams;
        }

        public SoapParams AdaptorSoapParams { get; private set; }

        /// <summary>The user access login the device is logged in with.</summary>
        public string Login { get; set; }

        public string Password { get; set; }
    }
}

namespace Fenvevo.Core.Adaptors.Soap
{
    public class SoapParams
    {
        /// <summary>Base address of the device's SOAP services, e.g. http://127.0.0.1:9091.</summary>
        public string Uri { get; set; }

        /// <summary>SOAP call timeout in milliseconds.</summary>
        public int SoapTimeout { get; set; }
    }
}
