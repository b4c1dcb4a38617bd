/*
 * Two load-setting modes; lsmDefault is 0, the default-initialized value.
 */
using HDVC.Forms.Common;

namespace HDVC.Data
{
    public enum LoadSettingMode
    {
        lsmDefault = 0,
        lsmNormal,
    }
}
