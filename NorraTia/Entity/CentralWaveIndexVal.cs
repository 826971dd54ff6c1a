/*
 * Pairs a double value with the integer index where it occurs.
 */
namespace NorraTia.Entity
{
    public class CentralWaveIndexVal
    {
        public double Value { get; set; }//波谷深度的值

        public int index { get; set; }//波谷点的index坐标
    }
}
