/* Stand-in for the maker's native feature-switch library (FeatureSwitch.dll), which is not in this
 * repository: a table of registered apps and features with their enabled state, update callbacks
 * and clean-up. Built with gcc as libFeatureSwitch.so for the tests; on Windows it builds as
 * FeatureSwitch.dll (cl /LD FeatureSwitch.c). */
#include <stdbool.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#ifdef _WIN32
#define EXPORT __declspec(dllexport)
#else
#define EXPORT
#endif

typedef void (*FeatureSwitchesUpdatedCallback)(void);

typedef struct Feature {
    char *name;
    bool enabled;
    struct Feature *next;
} Feature;

typedef struct Observer {
    FeatureSwitchesUpdatedCallback callback;
    struct Observer *next;
} Observer;

typedef struct App {
    char *name;
    struct App *next;
} App;

static App *apps;
static Feature *features;
static Observer *observers;

static char *copy_string(const char *text)
{
    size_t length = strlen(text) + 1;
    char *copy = malloc(length);
    memcpy(copy, text, length);
    return copy;
}

static Feature *find_feature(const char *name)
{
    for (Feature *feature = features; feature; feature = feature->next)
        if (strcmp(feature->name, name) == 0)
            return feature;
    return NULL;
}

static void notify_observers(void)
{
    for (Observer *observer = observers; observer; observer = observer->next)
        observer->callback();
}

EXPORT void FeatureSwitch_RegisterApp(const char *appName)
{
    for (App *app = apps; app; app = app->next)
        if (strcmp(app->name, appName) == 0)
            return;
    App *app = malloc(sizeof *app);
    app->name = copy_string(appName);
    app->next = apps;
    apps = app;
}

/* A feature registered again keeps its first state; a new one tells the observers. */
EXPORT void FeatureSwitch_RegisterFeature(const char *featureName, bool defaultEnabled)
{
    if (find_feature(featureName))
        return;
    Feature *feature = malloc(sizeof *feature);
    feature->name = copy_string(featureName);
    feature->enabled = defaultEnabled;
    feature->next = features;
    features = feature;
    notify_observers();
}

EXPORT bool FeatureSwitch_IsFeatureEnabled(const char *featureName)
{
    Feature *feature = find_feature(featureName);
    return feature && feature->enabled;
}

EXPORT void *FeatureSwitch_RegisterForUpdates(FeatureSwitchesUpdatedCallback callback)
{
    Observer *observer = malloc(sizeof *observer);
    observer->callback = callback;
    observer->next = observers;
    observers = observer;
    return observer;
}

EXPORT void FeatureSwitch_UnregisterForUpdates(void *observerHandle)
{
    for (Observer **link = &observers; *link; link = &(*link)->next) {
        if (*link == observerHandle) {
            Observer *observer = *link;
            *link = observer->next;
            free(observer);
            return;
        }
    }
}

EXPORT void FeatureSwitch_Cleanup(void)
{
    while (features) {
        Feature *next = features->next;
        free(features->name);
        free(features);
        features = next;
    }
    while (observers) {
        Observer *next = observers->next;
        free(observers);
        observers = next;
    }
    while (apps) {
        App *next = apps->next;
        free(apps->name);
        free(apps);
        apps = next;
    }
}
