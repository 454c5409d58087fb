/*
 * Stand-in for the mscms.dll colour-management functions that src/Common/CMYKColorUtil.cs calls
 * (GetStandardColorSpaceProfile, OpenColorProfile, CloseColorProfile, CreateMultiProfileTransform,
 * DeleteColorTransform, TranslateColors) for running under Mono. Mapped by the dllmap in
 * src/App.config; the work is handed on to Little CMS (liblcms2).
 *
 * The file names are marshalled as LPTStr, which Mono passes as UTF-8 on Linux. The standard sRGB
 * profile is Little CMS' built-in one, named by the file name GetStandardColorSpaceProfile hands out. TranslateColors takes the
 * 16-bit records of the Windows COLOR union: RGB as red, green, blue and a pad word, CMYK as four
 * words (65535 = 100 %).
 */
#include <lcms2.h>
#include <stdint.h>
#include <string.h>

#define LCS_sRGB 0x73524742u
#define PROFILE_FILENAME 1
#define PROFILE_MEMBUFFER 2
#define COLOR_RGB 2
#define COLOR_CMYK 7

/* The PROFILE structure of the Windows API. */
typedef struct {
    uint32_t dwType;
    void *pProfileData;
    uint32_t cbDataSize;
} PROFILE;

static const char SRGB_NAME[] = "sRGB Color Space Profile.icm";

int GetStandardColorSpaceProfile(uint32_t machine, uint32_t id, char *name, uint32_t *size)
{
    (void)machine;
    if (id != LCS_sRGB || !size) {
        return 0;
    }
    if (!name || *size < sizeof(SRGB_NAME)) {
        *size = sizeof(SRGB_NAME);
        return 0;
    }
    memcpy(name, SRGB_NAME, sizeof(SRGB_NAME));
    return 1;
}

void *OpenColorProfile(const PROFILE *profile, uint32_t access, uint32_t share, uint32_t creation)
{
    (void)access;
    (void)share;
    (void)creation;
    if (!profile || !profile->pProfileData) {
        return NULL;
    }
    if (profile->dwType == PROFILE_MEMBUFFER) {
        return cmsOpenProfileFromMem(profile->pProfileData, profile->cbDataSize);
    }
    if (profile->dwType == PROFILE_FILENAME) {
        const char *path = profile->pProfileData;
        const char *base = strrchr(path, '/');
        return strcmp(base ? base + 1 : path, SRGB_NAME) == 0
            ? cmsCreate_sRGBProfile() : cmsOpenProfileFromFile(path, "r");
    }
    return NULL;
}

int CloseColorProfile(void *profile)
{
    return profile && cmsCloseProfile(profile);
}

/* The record layout for a profile's colour space; 0 for one not used here. */
static cmsUInt32Number format(cmsHPROFILE profile)
{
    switch (cmsGetColorSpace(profile)) {
    case cmsSigRgbData:
        return COLORSPACE_SH(PT_RGB) | EXTRA_SH(1) | CHANNELS_SH(3) | BYTES_SH(2);
    case cmsSigCmykData:
        return TYPE_CMYK_16;
    default:
        return 0;
    }
}

void *CreateMultiProfileTransform(void **profiles, uint32_t count, const uint32_t *intents,
                                  uint32_t intentCount, uint32_t flags, uint32_t cmm)
{
    cmsUInt32Number in, out;
    (void)flags;
    (void)cmm;
    if (!profiles || count < 2 || !intents || intentCount < 1) {
        return NULL;
    }
    in = format(profiles[0]);
    out = format(profiles[count - 1]);
    if (!in || !out) {
        return NULL;
    }
    return cmsCreateMultiprofileTransform((cmsHPROFILE *)profiles, count, in, out, intents[0], 0);
}

int DeleteColorTransform(void *transform)
{
    if (!transform) {
        return 0;
    }
    cmsDeleteTransform(transform);
    return 1;
}

int TranslateColors(void *transform, const void *input, uint32_t count, uint32_t inputType,
                    void *output, uint32_t outputType)
{
    if (!transform || inputType != COLOR_RGB || outputType != COLOR_CMYK) {
        return 0;
    }
    cmsDoTransform(transform, input, output, count);
    return 1;
}
