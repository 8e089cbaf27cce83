/*
 * Stand-in for the NVC-3000 vacuum controller attached on a USB serial port.
 *
 * Usage: nvc3000 COMn SERIAL      (SERIAL: at least 6 characters)
 *
 * It opens a pseudo-terminal, links it as "COMn" in the current folder (Mono opens a port name
 * as a path) and writes "COMn.usb" holding "<pid> <serial>", which the NativeUsbLib and
 * System.Management stand-ins read as "this controller is attached". Both go on SIGINT/SIGTERM.
 *
 * Protocol (as src/NvcMonitor.cs speaks it), every frame ends with CR:
 *   "#Rnnnn"   -> "#Rnnnn<data>" (unknown command -> "#E01", enumErrorCode.UnDefine)
 *   "#W00100x" run stop/start, "#W00110x" trend stop/start; no reply to any #W frame.
 *   While trend is on, frames 20..28 go out once a second in one write. Trend stops when the
 *   port is closed (the slave side hangs up), as the program starts it again on every connect.
 *
 * Standard input, one command a line (EOF only stops reading it):
 *   run | stop              same as #W001001 / #W001000
 *   alarm <code> set|reset  the next #R0019 polls report it (the program polls, see CheckAlarm)
 *   punit <1-5>             pressure unit (enumPressUnit: 1 hPa 2 kPa 3 mbar 4 mmHg 5 Torr)
 *   tunit <1-2>             temperature unit (enumTempUnit: 1 Celsius 2 Kelvin)
 *   mark <hPa> | mark off   mark pressure (#R0027) and mark temperature (#R0028); off by default
 *   send <text> | part <text>  <text> goes out as a frame with its CR, or cut before its CR
 */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <math.h>
#include <poll.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <termios.h>
#include <time.h>
#include <unistd.h>

static volatile sig_atomic_t quit;
static char link_name[256], usb_name[300];

static int running, trend, punit = 1, tunit = 1;
static long elapsed;                                   /* seconds of the current run */
static double press = 1013.0, vapour = 25.0, mark = 0; /* hPa, Celsius; mark 0 = none */
static int events[64][2], nevents;                     /* alarm changes not yet polled: code, 1 set/0 reset */
static long active[100], nset;                         /* when each alarm was set (0: not set) */

static void on_signal(int sig) { (void)sig; quit = 1; }

static void cleanup(void) { unlink(link_name); unlink(usb_name); }

/* Pressure in the current unit: 4 digits, or 5 characters for kPa (ExtractPressure). */
static void fmt_press(char *out, double hpa)
{
    static const double factor[] = { 0, 1.0, 0.1, 1.0, 0.7500616, 0.7500617 };
    double v = hpa * factor[punit];
    if (punit == 2) sprintf(out, "%d%05.1f", punit, v);
    else sprintf(out, "%d%04d", punit, (int)lround(v));
}

/* Temperature in the current unit: unit digit then 5 characters, "025.3" or "-05.0" (ExtractTemp). */
static void fmt_temp(char *out, double c)
{
    sprintf(out, "%d%05.1f", tunit, tunit == 2 ? c + 273.2 : c);
}

static int bath_c10(void) { return 400 + (int)(3 * sin(time(NULL) / 10.0)); } /* tenths of C */

/* The data part of the reply to command cmd, or -1 for a command the controller does not know. */
static int data_for(int cmd, char *d, const char *serial)
{
    switch (cmd) {
    case 0: strcpy(d, "NVC-3000"); break;
    case 1: strcpy(d, "4.10"); break;
    case 3: strcpy(d, "11111"); break;               /* N1300, SB1300, CA1116A, Control_Box, NVC */
    case 4: strcpy(d, serial); break;
    case 19:                                          /* a queued change first, else the newest set alarm */
        if (nevents) {
            sprintf(d, "%02d%d", events[0][0], events[0][1]);
            memmove(events, events + 1, --nevents * sizeof events[0]);
        } else {
            int newest = 0;
            for (int a = 1; a < 100; a++) if (active[a] > active[newest]) newest = a;
            sprintf(d, "%02d%d", newest, newest != 0);
        }
        break;
    case 20: sprintf(d, "%02d", running); break;      /* enumOpeMode: 0 Stop, 1 Manual */
    case 21:                                          /* ExtractTime reads HHHHMMSS and 2 digits of ms */
        sprintf(d, "%04ld%02ld%02ld00", elapsed / 3600, elapsed / 60 % 60, elapsed % 60);
        break;
    case 22: fmt_press(d, press); break;
    case 23: fmt_temp(d, vapour); break;
    case 24: sprintf(d, "%04d", running ? 120 : 0); break;
    case 25: fmt_temp(d, bath_c10() / 10.0); break;
    case 26: fmt_temp(d, 5.0); break;
    case 27:                                          /* tenths of the unit (UIGraph.SetMarkPress); none: UNCONECTED */
        if (mark == 0) sprintf(d, "%d%s", punit, punit == 2 ? "-714." : "-714");
        else fmt_press(d, mark * 10);
        break;
    case 28:
        if (mark == 0) sprintf(d, "%d-714.", tunit);
        else fmt_temp(d, vapour);
        break;
    default: return -1;
    }
    return 0;
}

static void set_alarm(int code, int set)
{
    if (nevents < 64) { events[nevents][0] = code; events[nevents][1] = set; nevents++; }
    active[code] = set ? ++nset : 0;
}

static void set_run(int on)
{
    if (on && !running) elapsed = 0;
    running = on;
}

/* One frame from the program, without its CR. Writes the reply, if any, to fd. */
static void handle_frame(int fd, const char *f, size_t n, const char *serial)
{
    char out[128], d[96];
    int cmd;
    if (n >= 8 && memcmp(f, "#W00100", 7) == 0) { set_run(f[7] != '0'); return; }
    if (n >= 8 && memcmp(f, "#W00110", 7) == 0) { trend = f[7] != '0'; return; }
    if (n < 2 || f[1] == 'W') return;
    if (n == 6 && f[1] == 'R' && sscanf(f + 2, "%4d", &cmd) == 1 && data_for(cmd, d, serial) == 0)
        snprintf(out, sizeof out, "#R%04d%s\r", cmd, d);
    else
        strcpy(out, "#E01\r");
    if (write(fd, out, strlen(out)) < 0) { /* nobody reads: dropped */ }
}

/* One second passes: the run goes on, trend frames go out. */
static void tick(int fd, const char *serial)
{
    char out[512], d[96];
    size_t len = 0;
    if (running) elapsed++;
    press += ((running ? 20.0 : 1013.0) - press) * 0.15;
    vapour += ((running ? 35.0 : 25.0) - vapour) * 0.1;
    if (!trend) return;
    for (int cmd = 20; cmd <= 28; cmd++) {
        data_for(cmd, d, serial);
        len += sprintf(out + len, "#R%04d%s\r", cmd, d);
    }
    if (write(fd, out, len) < 0) { /* nobody reads: dropped */ }
}

static void handle_stdin_line(int fd, char *line)
{
    char word[16] = "", arg[16] = "";
    int code;
    sscanf(line, "%15s %15s", word, arg);
    if (!strcmp(word, "run")) set_run(1);
    else if (!strcmp(word, "stop")) set_run(0);
    else if (!strcmp(word, "alarm") && sscanf(line, "alarm %d %15s", &code, arg) == 2 && code > 0 && code < 100
             && (!strcmp(arg, "set") || !strcmp(arg, "reset")))
        set_alarm(code, !strcmp(arg, "set"));
    else if (!strcmp(word, "punit") && atoi(arg) >= 1 && atoi(arg) <= 5) punit = atoi(arg);
    else if (!strcmp(word, "tunit") && atoi(arg) >= 1 && atoi(arg) <= 2) tunit = atoi(arg);
    else if (!strcmp(word, "mark") && arg[0]) mark = strcmp(arg, "off") ? atof(arg) : 0;
    else if ((!strcmp(word, "send") || !strcmp(word, "part")) && arg[0]) {
        char out[300];
        int n = snprintf(out, sizeof out, "%s%s", line + 5, word[0] == 's' ? "\r" : "");
        if (write(fd, out, n) < 0) { /* nobody reads: dropped */ }
    }
    else if (word[0]) fprintf(stderr, "nvc3000: unknown command: %s\n", line);
}

static double now_s(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec + ts.tv_nsec / 1e9;
}

int main(int argc, char **argv)
{
    if (argc != 3 || strlen(argv[2]) < 6) {
        fprintf(stderr, "usage: %s COMn SERIAL   (SERIAL: 6 characters or more)\n", argv[0]);
        return 2;
    }
    const char *serial = argv[2];
    int m = posix_openpt(O_RDWR | O_NOCTTY);
    if (m < 0 || grantpt(m) || unlockpt(m)) { perror("nvc3000: pty"); return 1; }
    struct termios t;
    tcgetattr(m, &t);
    cfmakeraw(&t);
    cfsetspeed(&t, B38400);
    tcsetattr(m, TCSANOW, &t);
    fcntl(m, F_SETFL, O_NONBLOCK);

    snprintf(link_name, sizeof link_name, "%s", argv[1]);
    snprintf(usb_name, sizeof usb_name, "%s.usb", argv[1]);
    unlink(link_name);
    if (symlink(ptsname(m), link_name)) { perror("nvc3000: symlink"); return 1; }
    FILE *u = fopen(usb_name, "w");
    if (!u) { perror("nvc3000: usb file"); unlink(link_name); return 1; }
    fprintf(u, "%d %s\n", (int)getpid(), serial);
    fclose(u);

    struct sigaction sa = { .sa_handler = on_signal };
    sigaction(SIGINT, &sa, NULL);
    sigaction(SIGTERM, &sa, NULL);
    sigaction(SIGHUP, &sa, NULL);
    fprintf(stderr, "nvc3000: %s -> %s, serial %s\n", link_name, ptsname(m), serial);

    char in[512], line[256];
    size_t inlen = 0, linelen = 0;
    int stdin_open = 1, hup = 0;
    double next = now_s() + 1;
    while (!quit) {
        int ms = (int)((next - now_s()) * 1000);
        if (ms < 0) ms = 0;
        if (hup && ms > 100) ms = 100;               /* no one has the port open: look again soon */
        struct pollfd p[2] = { { hup ? -1 : m, POLLIN, 0 }, { 0, POLLIN, 0 } };
        poll(p, stdin_open ? 2 : 1, ms);
        hup = 0;
        if (p[0].revents & POLLIN) {
            ssize_t r = read(m, in + inlen, sizeof in - inlen);
            if (r < 0 && errno == EIO) hup = 1;
            if (r > 0) inlen += r;
            char *cr;
            while ((cr = memchr(in, '\r', inlen))) {
                char *start = memchr(in, '#', cr - in);  /* bytes before '#' are noise */
                if (start) handle_frame(m, start, cr - start, serial);
                inlen -= cr + 1 - in;
                memmove(in, cr + 1, inlen);
            }
            if (inlen == sizeof in) inlen = 0;
        } else if (p[0].revents & (POLLHUP | POLLERR)) hup = 1;
        if (hup) trend = 0;
        if (stdin_open && (p[1].revents & (POLLIN | POLLHUP))) {
            ssize_t r = read(0, line + linelen, sizeof line - 1 - linelen);
            if (r <= 0) stdin_open = 0;
            else linelen += r;
            char *nl;
            while ((nl = memchr(line, '\n', linelen))) {
                *nl = 0;
                handle_stdin_line(m, line);
                linelen -= nl + 1 - line;
                memmove(line, nl + 1, linelen);
            }
            if (linelen == sizeof line - 1) linelen = 0;
        }
        if (now_s() >= next) {
            tick(m, serial);
            next += 1;
        }
    }
    cleanup();
    return 0;
}
