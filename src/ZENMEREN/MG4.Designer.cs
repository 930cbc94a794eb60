namespace ZENMEREN
{
    public partial class MG4 : GpV.opq
    {
    }
}
