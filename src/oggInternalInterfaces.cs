/*
 * Declares one internal contract whose single method, changeCulture, takes no arguments and
 * returns nothing.
 */
namespace pelveRio
{
    interface oggILocalization
    {
        void changeCulture();
    }
}
