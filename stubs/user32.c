/*
 * Stand-in for the user32 functions the program calls, for Mono on systems without Windows.
 * Security.exe.config maps user32.dll to this library there.
 * - ToUnicode translates a virtual key for real (US layout: digits, letters, space,
 *   punctuation, numpad), with Shift and Caps Lock taken from the state buffer.
 * - GetKeyboardState cannot read the keyboard here: it hands back a state with no key down.
 * - The caret and window calls are display stand-ins: they succeed and do nothing.
 */
#include <stdint.h>
#include <string.h>

#define VK_SHIFT 0x10
#define VK_CAPITAL 0x14

int GetKeyboardState(uint8_t *state)
{
    memset(state, 0, 256);
    return 1;
}

/* The scan code stands in as the virtual key itself. */
uint32_t MapVirtualKey(uint32_t code, uint32_t type)
{
    (void)type;
    return code;
}

void *GetKeyboardLayout(uint32_t thread)
{
    (void)thread;
    return (void *)0x0409;
}

static int translate(uint32_t vk, int shift, int caps)
{
    static const char shifted_digits[] = ")!@#$%^&*(";
    static const struct { uint32_t vk; char plain, shifted; } oem[] = {
        {0xBA, ';', ':'}, {0xBB, '=', '+'}, {0xBC, ',', '<'}, {0xBD, '-', '_'}, {0xBE, '.', '>'},
        {0xBF, '/', '?'}, {0xC0, '`', '~'}, {0xDB, '[', '{'}, {0xDC, '\\', '|'}, {0xDD, ']', '}'},
        {0xDE, '\'', '"'}, {0x6A, '*', '*'}, {0x6B, '+', '+'}, {0x6D, '-', '-'}, {0x6E, '.', '.'},
        {0x6F, '/', '/'}};
    if (vk >= 'A' && vk <= 'Z')
        return shift != caps ? (int)vk : (int)vk + ('a' - 'A');
    if (vk >= '0' && vk <= '9')
        return shift ? shifted_digits[vk - '0'] : (int)vk;
    if (vk >= 0x60 && vk <= 0x69)
        return '0' + (int)(vk - 0x60);
    if (vk == ' ')
        return ' ';
    for (size_t i = 0; i < sizeof oem / sizeof oem[0]; i++)
        if (oem[i].vk == vk)
            return shift ? oem[i].shifted : oem[i].plain;
    return 0;
}

int ToUnicode(uint32_t vk, uint32_t scan, const uint8_t *state, uint16_t *buffer, int size, uint32_t flags, void *layout)
{
    (void)scan; (void)flags; (void)layout;
    int c = translate(vk, (state[VK_SHIFT] & 0x80) != 0, (state[VK_CAPITAL] & 1) != 0);
    if (c == 0 || size < 1)
        return 0;
    buffer[0] = (uint16_t)c;
    if (size > 1)
        buffer[1] = 0;
    return 1;
}

int CreateCaret(void *window, void *bitmap, int width, int height)
{
    (void)window; (void)bitmap; (void)width; (void)height;
    return 1;
}

int SetCaretPos(int x, int y)
{
    (void)x; (void)y;
    return 1;
}

int ShowCaret(void *window)
{
    (void)window;
    return 1;
}

void SwitchToThisWindow(void *window, int alt_tab)
{
    (void)window; (void)alt_tab;
}
