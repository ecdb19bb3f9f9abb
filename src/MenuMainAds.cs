// The other half of MenuMain: ShowXTAFS is the Android build's ad hook. The ad SDK is not part of
// this build, so it is declared without a body and its call in Start does nothing.
public partial class MenuMain
{
    partial void ShowXTAFS();
}
