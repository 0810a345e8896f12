/*
 * String constants for image filters. GetUrl appends them verbatim to the request, and each
 * class's Any value is the only one it treats as "leave the filter out".
 */
namespace SearchLib
{
    /// <summary>
    /// 图片搜索选项
    /// </summary>
    ///图片大小 
    public class ImageSizes
    { 
        public const string Any="any";
        public const string Huge = "huge";
        public const string Icon="icon";
        /// <summary>
        /// A single constant carrying several '|'-separated sizes, sent as one imgsz value.
        /// </summary>
        public const string SmallMedium="small|medium|large|xlarge";
        public const string  XXLarge="xxlarge";
    }
    
    
    //图片类型
    public class ImageTypes
    {
        public const string Any ="any";
        public const string Bmp="bmp";
        public const string Gif="gif";
        public const string Png="png";
        public const string Jgp="jpg";
    }

    public class  Coloration
    {
        public const string Any="any";
        public const string Colorr="color";
        public const string Gray="gray";
    }

        
}
