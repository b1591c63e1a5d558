using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace MainControlTOP.Properties
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    ResourceManager temp = new ResourceManager("MainControlTOP.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Bitmap mainTop1
        {
            get { return (Bitmap)ResourceManager.GetObject("mainTop1", resourceCulture); }
        }

        internal static Bitmap mainJF
        {
            get { return (Bitmap)ResourceManager.GetObject("mainJF", resourceCulture); }
        }

        internal static Bitmap buttonmain
        {
            get { return (Bitmap)ResourceManager.GetObject("buttonmain", resourceCulture); }
        }

        internal static Bitmap 统计
        {
            get { return (Bitmap)ResourceManager.GetObject("统计", resourceCulture); }
        }

        internal static Bitmap 系统
        {
            get { return (Bitmap)ResourceManager.GetObject("系统", resourceCulture); }
        }

        internal static Bitmap 停复机
        {
            get { return (Bitmap)ResourceManager.GetObject("停复机", resourceCulture); }
        }

        internal static Bitmap YES
        {
            get { return (Bitmap)ResourceManager.GetObject("YES", resourceCulture); }
        }

        internal static Bitmap AD
        {
            get { return (Bitmap)ResourceManager.GetObject("AD", resourceCulture); }
        }

        internal static Bitmap 预警
        {
            get { return (Bitmap)ResourceManager.GetObject("预警", resourceCulture); }
        }

        internal static Bitmap 话费
        {
            get { return (Bitmap)ResourceManager.GetObject("话费", resourceCulture); }
        }

        internal static Bitmap 资费
        {
            get { return (Bitmap)ResourceManager.GetObject("资费", resourceCulture); }
        }

        internal static Bitmap _06_29_
        {
            get { return (Bitmap)ResourceManager.GetObject("_06_29_", resourceCulture); }
        }

        internal static Bitmap 处理
        {
            get { return (Bitmap)ResourceManager.GetObject("处理", resourceCulture); }
        }

        internal static Bitmap 分机
        {
            get { return (Bitmap)ResourceManager.GetObject("分机", resourceCulture); }
        }

        internal static Bitmap 中继
        {
            get { return (Bitmap)ResourceManager.GetObject("中继", resourceCulture); }
        }

        internal static Bitmap CDR
        {
            get { return (Bitmap)ResourceManager.GetObject("CDR", resourceCulture); }
        }

        internal static Bitmap mainJG
        {
            get { return (Bitmap)ResourceManager.GetObject("mainJG", resourceCulture); }
        }

        internal static Bitmap 防诈骗
        {
            get { return (Bitmap)ResourceManager.GetObject("防诈骗", resourceCulture); }
        }

        internal static Bitmap 接口
        {
            get { return (Bitmap)ResourceManager.GetObject("接口", resourceCulture); }
        }

        internal static Bitmap 业务
        {
            get { return (Bitmap)ResourceManager.GetObject("业务", resourceCulture); }
        }

        internal static Bitmap 防骚扰
        {
            get { return (Bitmap)ResourceManager.GetObject("防骚扰", resourceCulture); }
        }
    }
}
