// Stand-in for the Bright table runtime: the base of every table row and bean.
namespace Bright.Config
{
    public abstract class BeanBase
    {
        public abstract int GetTypeId();
    }
}
