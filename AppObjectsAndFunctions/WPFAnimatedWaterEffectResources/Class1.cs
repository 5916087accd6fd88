/*
 * MainWindow creates one Class1 at start and uses nothing of it; it holds nothing.
 */
namespace WPFAnimatedWaterEffectResources
{
    public class Class1
    {
    }
}
