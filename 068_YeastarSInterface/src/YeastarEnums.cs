/*
 * Operate values are sent by member name as the attended-transfer operate field.
 */
namespace Yeastar_SInterface
{
    public class YeastarEnums
    {
        public enum Operate
        {
            abort, complete, threeway, swap
        }
    }
}
