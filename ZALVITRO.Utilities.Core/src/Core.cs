namespace ZALVITRO.Utilities
{
}
