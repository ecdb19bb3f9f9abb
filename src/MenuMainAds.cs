// The other half of MenuMain: ShowXTAFS is the Android build's ad hook. Ads are not rebuilt, so it
// is declared without a body and its call in Start does nothing.
public partial class MenuMain
{
    partial void ShowXTAFS();
}
