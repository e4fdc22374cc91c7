/*
 * Stand-in for uxtheme.dll's SetWindowTheme. Mono's Windows Forms have no Windows themes, so it
 * does nothing and returns 0.
 */
int SetWindowTheme(void *window, const void *appName, const void *idList)
{
    (void)window;
    (void)appName;
    (void)idList;
    return 0;
}
