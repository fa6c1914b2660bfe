using System.Collections.Generic;

namespace SELLELOR.Controller.SoapController.ValueObject
{
    /// <summary>
    /// One sending workflow (a one-touch scan destination) held on a device, with the members that the workflow
    /// converter fits to a target model. The two "Specified" flags follow the XmlSerializer pattern: a password
    /// is sent only when its flag is set.
    /// </summary>
    public class WorkflowSettingsValue
    {
        public enum DisplaySheet
        {
            DISPLAYSHEET_COPY,
            DISPLAYSHEET_FAX,
            DISPLAYSHEET_SCANSTORE_EMAIL,
            DISPLAYSHEET_SCANSTORE_FOLDER,
            DISPLAYSHEET_SCANSTORE_DESTINATION,
            DISPLAYSHEET_SCANSTORE_MEDIA
        }
        public enum FileType { FILETYPE_PDF, FILETYPE_COMPACT, FILETYPE_HIPDF }
        public enum JpegImage { JPEGIMAGE_NOT_SPECIFIED, JPEGIMAGE_220SIZE }
        public enum OriginalImage { ORIGINALIMAGE_NOT_SPECIFIED, ORIGINALIMAGE_NORMALSIZE }
        public enum ImageMode { IMAGEMODE_COLOR_24BIT, IMAGEMODE_BLACKANDWHITE }
        public enum OnOff { OFF, ON }
        public enum Publicity { PUBLICITY_PUBLIC, PUBLICITY_OWNER }

        /// <summary>File format for black-and-white scans.</summary>
        public struct BlackAndWhite
        {
            public FileType fileType;
            public OriginalImage originalImage;
        }

        /// <summary>File format for color and grayscale scans.</summary>
        public struct ColorGrayscale
        {
            public FileType fileType;
            public JpegImage jpegImage;
            public OriginalImage originalImage;
        }

        /// <summary>One item of the workflow with its list of values.</summary>
        public struct WorkflowData
        {
            public OnOff bNewItem;
            public List<string> itemDataList;
        }

        public int WorkflowNumber { get; set; }
        public string SharePassword { get; set; }
        public string OwnerName { get; set; }
        public string LoginPassword { get; set; }
        public string IPAddress { get; set; }
        public List<DisplaySheet> DisplaySheetList { get; set; }
        public BlackAndWhite BlackAndWhiteData { get; set; }
        public ColorGrayscale ColorGrayscaleData { get; set; }
        public ImageMode ImageModeData { get; set; }
        public List<WorkflowData> WorkFlowList { get; set; }
        public Publicity PublicityData { get; set; }
        public bool WorkflowPasswordSpecified { get; set; }
        public bool LoginUserPasswordSpecified { get; set; }
    }
}
