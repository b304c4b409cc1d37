/* Stand-in for the iOS native ad plugin that PlayIOSAD binds through [DllImport("__Internal")]: each of the
   five functions prints its call. Built by stubs/Stubs.csproj into lib__Internal.so beside the binaries. */
#include <stdio.h>

static void say(const char *line) { printf("ios: %s\n", line); fflush(stdout); }

void unityRegisteredAppID(const char *unityAppID) { printf("ios: unityRegisteredAppID(%s)\n", unityAppID); fflush(stdout); }
void unityOpenScreeenAdAction(void) { say("unityOpenScreeenAdAction()"); }
void unityBannerAdAction(int bannerPosition) { printf("ios: unityBannerAdAction(%d)\n", bannerPosition); fflush(stdout); }
void unityInsetScreenAdAction(void) { say("unityInsetScreenAdAction()"); }
void removeBannerAdView(void) { say("removeBannerAdView()"); }
