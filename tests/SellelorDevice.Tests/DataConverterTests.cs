/*
 * Tests DataConverter. ConvertData rewrites the workflows it was given in place, by the device's
 * support type and authentication. GenerateDataforSet then fills lstWorkflowSettingsValue.
 * Workflow builds a workflow with a chosen number of items, each holding three strings, plus an
 * owner, a password and an IP in square brackets. Device builds device settings with a model,
 * support type, authentication and login user name. Results are read both from that list and from
 * the input workflows, because the result list holds the same objects that were converted.
 */
using System.Collections.Generic;
using System.Linq;
using SELLELOR.Controller.SoapController;
using SELLELOR.Controller.SoapController.ValueObject;
using SELLELOR.Data.DataConverter;
using SELLELOR.Data.DeviceInfoData.ValueObject;
using Xunit;
using W = SELLELOR.Controller.SoapController.ValueObject.WorkflowSettingsValue;

namespace SellelorDevice.Tests
{
    /// <summary>Fitting workflows to the models in conf/Devices.xml ("SELLELOR 3000", "FMAX 200").</summary>
    public class DataConverterTests
    {
        static W Workflow(int number, int items, string password = "pw", W.FileType colorType = W.FileType.FILETYPE_PDF)
        {
            // Each workflow starts with a non-empty owner, a password and a bracketed IP, which
            // the tests expect to change depending on the device.
            W workflow = new W { WorkflowNumber = number, SharePassword = password, OwnerName = "owner", IPAddress = "[fe80::1]" };
            workflow.ColorGrayscaleData = new W.ColorGrayscale { fileType = colorType, jpegImage = W.JpegImage.JPEGIMAGE_220SIZE };
            // Each item starts with bNewItem OFF and three strings; the model limits trim how many
            // strings there are and how long each one is.
            workflow.WorkFlowList = Enumerable.Range(0, items).Select(i => new W.WorkflowData { bNewItem = W.OnOff.OFF, itemDataList = new List<string> { "value-one", "value-two", "value-three" } }).ToList();
            return workflow;
        }

        static DeviceSettingsValue Device(string model, DeviceSettingsValue.SUPPORT_TYPE type, DeviceSettingsValue.AUTHENTICATION_TYPE auth)
        {
            return new DeviceSettingsValue { BaseModelName = model, SupportType = type, CommunicationData = new DeviceSettingsValue.CommunicationSettings { strUserName = "login-user", authtype = auth } };
        }

        [Fact]
        public void WorkflowsAreFittedToTheTargetModel()
        {
            // Four workflows go to the "SELLELOR 3000" model. The first has a 13-character
            // password, the HIPDF type, three items and one display sheet.
            List<W> workflows = new List<W> { Workflow(1, 3, "longpassword1", W.FileType.FILETYPE_HIPDF), Workflow(2, 1), Workflow(3, 1), Workflow(4, 1) };
            workflows[0].DisplaySheetList = new List<W.DisplaySheet> { W.DisplaySheet.DISPLAYSHEET_COPY };
            DeviceSettingsValue device = Device("SELLELOR 3000", DeviceSettingsValue.SUPPORT_TYPE.SE, DeviceSettingsValue.AUTHENTICATION_TYPE.Local);
            DataConverter converter = new DataConverter(workflows, device, AuthenticationStatus.USER_INFO_AUTHENTICATED);

            converter.ConvertData();
            converter.GenerateDataforSet();

            List<W> result = converter.lstWorkflowSettingsValue;
            // Only three workflows come back, and each is renumbered -1.
            Assert.Equal(new[] { -1, -1, -1 }, result.Select(w => w.WorkflowNumber));
            W first = result[0];
            // The password is cut to eight characters, HIPDF becomes PDF, and three items become
            // two, each keeping its first two strings.
            Assert.Equal("longpass", first.SharePassword);
            Assert.Equal(W.FileType.FILETYPE_PDF, first.ColorGrayscaleData.fileType);
            Assert.Equal(W.JpegImage.JPEGIMAGE_220SIZE, first.ColorGrayscaleData.jpegImage);
            Assert.Equal(2, first.WorkFlowList.Count);
            Assert.Equal(new[] { "value-one", "value-two" }, first.WorkFlowList[0].itemDataList);
            // The display sheets are cleared, publicity becomes owner-only and the owner name is
            // emptied; both password Specified flags are set.
            Assert.Null(first.DisplaySheetList);
            Assert.Equal(W.Publicity.PUBLICITY_OWNER, first.PublicityData);
            Assert.Equal("", first.OwnerName);
            Assert.True(first.WorkflowPasswordSpecified && first.LoginUserPasswordSpecified);
            // The device settings change too: Local authentication becomes AUTHENTICATION_BASIC.
            Assert.Equal(DeviceSettingsValue.AUTHENTICATION_TYPE.AUTHENTICATION_BASIC, device.CommunicationData.authtype);
        }

        [Fact]
        public void FmaxModelDropsEmptyWorkflowsFromTheCopyAndCutsItemStrings()
        {
            // The first workflow has no items.
            List<W> workflows = new List<W> { Workflow(1, 0), Workflow(2, 1), Workflow(3, 1) };
            DataConverter converter = new DataConverter(workflows, Device("FMAX 200", DeviceSettingsValue.SUPPORT_TYPE.HP, DeviceSettingsValue.AUTHENTICATION_TYPE.Local), AuthenticationStatus.USER_INFO_AUTHENTICATED);

            converter.ConvertData();
            converter.GenerateDataforSet();

            // The input list keeps all three workflows. The result holds only the two with items,
            // as the same objects, so checks on workflows[1] see the converted values.
            Assert.Equal(3, workflows.Count);
            Assert.Equal(new[] { workflows[1], workflows[2] }, converter.lstWorkflowSettingsValue);
            W kept = workflows[1];
            Assert.Equal("", kept.OwnerName);
            // For the "FMAX 200" model, the kept workflow gets six display sheets and public
            // publicity. Each item keeps two strings, each cut to its first five characters.
            Assert.Equal(6, kept.DisplaySheetList.Count);
            Assert.Equal(new[] { "value", "value" }, kept.WorkFlowList[0].itemDataList);
            Assert.Equal(W.Publicity.PUBLICITY_PUBLIC, kept.PublicityData);
        }

        [Fact]
        public void FamilyDaDeviceTurnsCompactIntoPdfForTheImageModeAndMarksItemsNew()
        {
            // Both workflows start as COMPACT, and the second is black and white.
            W color = Workflow(1, 1, colorType: W.FileType.FILETYPE_COMPACT);
            W blackAndWhite = Workflow(2, 1, colorType: W.FileType.FILETYPE_COMPACT);
            blackAndWhite.ImageModeData = W.ImageMode.IMAGEMODE_BLACKANDWHITE;
            DataConverter converter = new DataConverter(new List<W> { color, blackAndWhite }, Device("SELLELOR 3000", DeviceSettingsValue.SUPPORT_TYPE.FAMILY_DA, DeviceSettingsValue.AUTHENTICATION_TYPE.Local), AuthenticationStatus.NOT_AUTHENTICATED);

            converter.ConvertData();

            // Under FAMILY_DA, the colour workflow's COMPACT becomes PDF with normal original
            // size. The black-and-white workflow gets PDF in its black-and-white data, while its
            // colour data stays COMPACT. Items are marked ON.
            Assert.Equal(W.FileType.FILETYPE_PDF, color.ColorGrayscaleData.fileType);
            Assert.Equal(W.OriginalImage.ORIGINALIMAGE_NORMALSIZE, color.ColorGrayscaleData.originalImage);
            Assert.Equal(W.FileType.FILETYPE_PDF, blackAndWhite.BlackAndWhiteData.fileType);
            Assert.Equal(W.FileType.FILETYPE_COMPACT, blackAndWhite.ColorGrayscaleData.fileType);
            Assert.Equal(W.OnOff.ON, color.WorkFlowList[0].bNewItem);
        }

        [Fact]
        public void FmaxDeviceGetsCompactFormatNoOwnerWithDeviceAuthenticationAndNoBrackets()
        {
            W workflow = Workflow(1, 1, "pw", W.FileType.FILETYPE_HIPDF);
            // The single item is ON, holds one short string, and the workflow is public.
            workflow.WorkFlowList[0] = new W.WorkflowData { bNewItem = W.OnOff.ON, itemDataList = new List<string> { "a" } };
            workflow.PublicityData = W.Publicity.PUBLICITY_PUBLIC;
            DataConverter converter = new DataConverter(new List<W> { workflow }, Device("SELLELOR 3000", DeviceSettingsValue.SUPPORT_TYPE.FMAX, DeviceSettingsValue.AUTHENTICATION_TYPE.AUTHENTICATION_DEVICE), AuthenticationStatus.NOT_AUTHENTICATED);

            converter.ConvertData();
            converter.GenerateDataforSet();

            // Under FMAX support, HIPDF becomes COMPACT, the JPEG size is cleared and the item is
            // set OFF. The owner becomes null, the password empty, and the IP loses its brackets.
            Assert.Equal(W.FileType.FILETYPE_COMPACT, workflow.ColorGrayscaleData.fileType);
            Assert.Equal(W.JpegImage.JPEGIMAGE_NOT_SPECIFIED, workflow.ColorGrayscaleData.jpegImage);
            Assert.Equal(W.OnOff.OFF, workflow.WorkFlowList[0].bNewItem);
            Assert.Null(workflow.OwnerName);
            Assert.Equal("", workflow.SharePassword);
            Assert.Equal("fe80::1", workflow.IPAddress);
        }

        [Fact]
        public void EmptyOwnerTakesTheLoginUserOnlyForBasicOrGssapi()
        {
            // One workflow has a null owner under GSSAPI, the other an empty owner under Local.
            W gssapi = Workflow(1, 1);
            gssapi.OwnerName = null;
            W local = Workflow(1, 1);
            local.OwnerName = "";
            DataConverter withGssapi = new DataConverter(new List<W> { gssapi }, Device("SELLELOR 3000", DeviceSettingsValue.SUPPORT_TYPE.SE, DeviceSettingsValue.AUTHENTICATION_TYPE.AUTHENTICATION_GSSAPI), AuthenticationStatus.NOT_AUTHENTICATED);
            DataConverter withLocal = new DataConverter(new List<W> { local }, Device("SELLELOR 3000", DeviceSettingsValue.SUPPORT_TYPE.SE, DeviceSettingsValue.AUTHENTICATION_TYPE.Local), AuthenticationStatus.NOT_AUTHENTICATED);

            withGssapi.ConvertData();
            withGssapi.GenerateDataforSet();
            withLocal.ConvertData();
            withLocal.GenerateDataforSet();

            // The device login user fills the owner only under GSSAPI; under Local the owner stays
            // empty.
            Assert.Equal("login-user", gssapi.OwnerName);
            Assert.Equal("", local.OwnerName);
        }
    }
}
