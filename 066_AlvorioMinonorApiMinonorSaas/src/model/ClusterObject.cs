/*
 * Holds one int, number, read and written through its accessor pair. It is 0 until set, so an
 * unset value and a real 0 look the same.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    /// <summary>
    /// 节点数返回对象
    /// </summary>
    public class ClusterObject
    {
        private int number;

        public int getNumber()
        {
            return number;
        }

        public void setNumber(int number)
        {
            this.number = number;
        }
    }
}
