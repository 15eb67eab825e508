/*
 * Stand-in for the Windows function StrCmpLogicalW (shlwapi.dll), built as libshlwapi.so so
 * that [DllImport("shlwapi.dll")] resolves under Mono. Plain natural-order compare of two
 * zero-terminated UTF-16 strings: runs of digits are compared by numeric value, other
 * characters case-insensitively. Returns -1, 0 or 1.
 */
#include <stdint.h>

static int is_digit(uint16_t c)
{
    return c >= '0' && c <= '9';
}

static uint16_t fold(uint16_t c)
{
    /* ASCII and Latin-1 upper case letters (not the multiplication sign) */
    if ((c >= 'A' && c <= 'Z') || (c >= 0xC0 && c <= 0xDE && c != 0xD7))
        return (uint16_t)(c + 0x20);
    return c;
}

int StrCmpLogicalW(const uint16_t *a, const uint16_t *b)
{
    if (a == b)
        return 0;
    if (a == 0)
        return -1;
    if (b == 0)
        return 1;

    while (*a && *b) {
        if (is_digit(*a) && is_digit(*b)) {
            int la = 0, lb = 0, i;
            while (*a == '0')
                a++;
            while (*b == '0')
                b++;
            while (is_digit(a[la]))
                la++;
            while (is_digit(b[lb]))
                lb++;
            /* without leading zeros the longer run is the larger number */
            if (la != lb)
                return la < lb ? -1 : 1;
            for (i = 0; i < la; i++) {
                if (a[i] != b[i])
                    return a[i] < b[i] ? -1 : 1;
            }
            a += la;
            b += lb;
        } else {
            uint16_t ca = fold(*a), cb = fold(*b);
            if (ca != cb)
                return ca < cb ? -1 : 1;
            a++;
            b++;
        }
    }
    if (*a)
        return 1;
    if (*b)
        return -1;
    return 0;
}
