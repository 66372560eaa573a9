/*
 * Declares setup steps that implementers provide: creating directories and loading views, edit
 * texts, buttons, listings and data.
 */
namespace WeldaVo
{
    public interface IAndroidActivityDefaults
    {
         void createAndLoadDirectories();
         void loadImageViews();
         void loadTextViews();
         void loadEditTexts();
         void loadButtons();
         void loadListings();
         void getData();
    }
}
