/*
 * One found audio segment: start and end as bytes and seconds, plus its item number.
 */
namespace JalleRio.ZendeNia.Lib.AudioLib.NewsSplit.Data
{
    public class BulletinItem
    {
        public long StartPos;
        public double StartPosTime;
        public long EndPos;
        public double EndPosTime;
        public int BulletinNr;
    }
}
