/*
 * Power-of-two values naming preview or export of properties, geometry or both.
 */
namespace IXVOTEC.MSRP.BaseMapOperator
{
    internal enum EnumPreviewExportType
    {
        PreviewProp = 0x01,
        PreviewGeo = 0x02,
        PreviewPropAndGeo = 0x04,
        ExportProp = 0x08,
        ExportGeo = 0x10,
        ExportPropAndGeo = 0x20,
    }
}
