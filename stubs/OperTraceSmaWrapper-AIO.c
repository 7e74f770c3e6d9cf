/*
 * Stand-in for the SCADA runtime DLL OperTraceSmaWrapper-AIO.dll, which cannot be had here.
 * It is not the runtime: it exports only the entry points the library calls and answers
 * them from plain text files in the folder named by TOOLKIT_RUNTIME_DATA (default: the current
 * folder). Built with gcc as a Linux shared object under the DLL's name, beside the assembly.
 *
 *   alarms.txt            a line an alarm event: key;type;active;ackreq
 *   trend/<tag>.txt       a line a sample: unixSeconds;value
 *   datasource/<name>.csv ';'-separated rows, the first one the column names
 *   sma_counter.txt       the SMA changes counter
 *
 * Wide strings are UTF-16 (uint16_t).
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define ALARM_ITEM_SIZE 748
#define ALARM_KEY_OFFSET 0x2ac
#define MAX_WATCHERS 32
#define MAX_LINE 4096
#define MAX_COLUMNS 64

/* Reads a narrow copy of a UTF-16 string (ASCII range kept, others as '?'). */
static void narrow(const uint16_t *w, char *out, size_t size)
{
    size_t n = 0;
    while (w && w[n] && n + 1 < size) {
        out[n] = w[n] < 128 ? (char)w[n] : '?';
        n++;
    }
    out[n] = 0;
}

static FILE *open_data(const char *relative)
{
    char path[1024];
    const char *dir = getenv("TOOLKIT_RUNTIME_DATA");
    snprintf(path, sizeof path, "%s/%s", dir && *dir ? dir : ".", relative);
    return fopen(path, "r");
}

/* Reads the next line without its end; 0 at the end of the file. */
static int read_line(FILE *f, char *line)
{
    if (!fgets(line, MAX_LINE, f))
        return 0;
    line[strcspn(line, "\r\n")] = 0;
    return 1;
}

/* ---- Alarms ---- */

struct watcher { char name[256]; int position; unsigned timeout; int used; };
static struct watcher watchers[MAX_WATCHERS];
static unsigned char list_item[ALARM_ITEM_SIZE];

/* Fills item from line index of alarms.txt; 0 when there is no such line. */
static int read_alarm(int index, unsigned char *item)
{
    char line[MAX_LINE];
    int i = 0, found = 0;
    FILE *f = open_data("alarms.txt");
    if (!f)
        return 0;
    while (read_line(f, line)) {
        if (!*line)
            continue;
        if (i++ == index) {
            found = 1;
            break;
        }
    }
    fclose(f);
    if (!found)
        return 0;
    char *key = strtok(line, ";");
    char *type = strtok(NULL, ";");
    char *active = strtok(NULL, ";");
    char *ackreq = strtok(NULL, ";");
    uint16_t t = type ? (uint16_t)atoi(type) : 0;
    uint16_t flags = (active && atoi(active) ? 1 : 0) | (ackreq && atoi(ackreq) ? 2 : 0);
    memset(item, 0, ALARM_ITEM_SIZE);
    memcpy(item, &t, 2);
    memcpy(item + 2, &flags, 2);
    strncpy((char *)item + ALARM_KEY_OFFSET, key ? key : "", 63);
    return 1;
}

int ALGetListAlarmSize(void)
{
    char line[MAX_LINE];
    int n = 0;
    FILE *f = open_data("alarms.txt");
    if (!f)
        return 0;
    while (read_line(f, line))
        if (*line)
            n++;
    fclose(f);
    return n;
}

void *ALGetAlarmItem(int index)
{
    return index >= 0 && read_alarm(index, list_item) ? list_item : NULL;
}

static struct watcher *find_watcher(const uint16_t *name)
{
    char n[256];
    narrow(name, n, sizeof n);
    for (int i = 0; i < MAX_WATCHERS; i++)
        if (watchers[i].used && strcmp(watchers[i].name, n) == 0)
            return &watchers[i];
    return NULL;
}

int ALWatcherRegister(const uint16_t *name, unsigned timeout, unsigned queueSize)
{
    (void)queueSize;
    if (!name || !*name)
        return 0;
    struct watcher *w = find_watcher(name);
    for (int i = 0; !w && i < MAX_WATCHERS; i++)
        if (!watchers[i].used)
            w = &watchers[i];
    if (!w)
        return 0;
    narrow(name, w->name, sizeof w->name);
    w->position = ALGetListAlarmSize();
    w->timeout = timeout;
    w->used = 1;
    return 1;
}

int ALWatcherSetTimeout(const uint16_t *name, unsigned timeout)
{
    struct watcher *w = find_watcher(name);
    if (!w)
        return 0;
    w->timeout = timeout;
    return 1;
}

int ALWatcherDequeueAlarm(const uint16_t *name, void *item)
{
    struct watcher *w = find_watcher(name);
    if (!w || !read_alarm(w->position, item))
        return 0;
    w->position++;
    return 1;
}

int ALWatcherUnregister(const uint16_t *name)
{
    struct watcher *w = find_watcher(name);
    if (!w)
        return 0;
    w->used = 0;
    return 1;
}

/* ---- Trends ---- */

struct sample { int64_t time; double value; };

int TRGetSamplesBuffer(const uint16_t *tag, const int64_t *start, const int64_t *end, int maxSamples,
                       int shortTimeOut, int longTimeOut, int *count, struct sample **buffer)
{
    char name[256], relative[300], line[MAX_LINE];
    (void)shortTimeOut;
    (void)longTimeOut;
    narrow(tag, name, sizeof name);
    snprintf(relative, sizeof relative, "trend/%s.txt", name);
    FILE *f = open_data(relative);
    if (!f)
        return 0;
    int n = 0, capacity = 16;
    struct sample *samples = malloc(capacity * sizeof *samples);
    while (read_line(f, line) && (maxSamples <= 0 || n < maxSamples)) {
        char *sep = strchr(line, ';');
        if (!sep)
            continue;
        int64_t time = (strtoll(line, NULL, 10) + 11644473600LL) * 10000000LL;
        if (time < *start || time > *end)
            continue;
        if (n == capacity)
            samples = realloc(samples, (capacity *= 2) * sizeof *samples);
        samples[n].time = time;
        samples[n].value = strtod(sep + 1, NULL);
        n++;
    }
    fclose(f);
    *count = n;
    *buffer = samples;
    return 1;
}

void StudioMemFree(void *p)
{
    free(p);
}

/* ---- Data sources ---- */

static char ds_rows[1024][MAX_LINE];
static int ds_count;   /* kept rows, the header first */
static int ds_cursor;  /* 0 is the header row */

/* Copies field column of a ';'-separated row into out; 0 when the row is shorter. */
static int field(const char *row, int column, char *out, size_t size)
{
    for (int i = 0; i < column; i++) {
        row = strchr(row, ';');
        if (!row)
            return 0;
        row++;
    }
    size_t n = strcspn(row, ";");
    if (n >= size)
        n = size - 1;
    memcpy(out, row, n);
    out[n] = 0;
    return 1;
}

int DBRequestFromDataSource(int exprType, const uint16_t *name, const uint16_t *condition)
{
    char n[256], relative[300], cond[MAX_LINE], value[MAX_LINE];
    int column = -1, columns = 1;
    (void)exprType;
    narrow(name, n, sizeof n);
    narrow(condition, cond, sizeof cond);
    snprintf(relative, sizeof relative, "datasource/%s.csv", n);
    ds_count = 0;
    ds_cursor = 0;
    FILE *f = open_data(relative);
    if (!f)
        return 0;
    if (!read_line(f, ds_rows[0])) {
        fclose(f);
        return 0;
    }
    ds_count = 1;
    for (const char *p = ds_rows[0]; (p = strchr(p, ';')); p++)
        columns++;
    /* A condition Column=Value keeps the rows where it holds. */
    char *eq = strchr(cond, '=');
    if (eq) {
        *eq = 0;
        for (int i = 0; i < columns && column < 0; i++)
            if (field(ds_rows[0], i, value, sizeof value) && strcmp(value, cond) == 0)
                column = i;
    }
    while (ds_count < 1024 && read_line(f, ds_rows[ds_count])) {
        if (eq && !(column >= 0 && field(ds_rows[ds_count], column, value, sizeof value) &&
                    strcmp(value, eq + 1) == 0))
            continue;
        ds_count++;
    }
    fclose(f);
    return columns;
}

int DBGetValueFromDataSource(int column, uint16_t *buffer, int size)
{
    char value[MAX_LINE];
    if (ds_cursor >= ds_count || column < 0 || size <= 0 ||
        !field(ds_rows[ds_cursor], column, value, sizeof value))
        return 0;
    int i = 0;
    for (; value[i] && i + 1 < size; i++)
        buffer[i] = (unsigned char)value[i];
    buffer[i] = 0;
    return 1;
}

int DBMoveNextFromDataSource(void)
{
    if (ds_cursor < ds_count)
        ds_cursor++;
    return ds_cursor < ds_count;
}

/* ---- Change counter ---- */

unsigned APGetSMAChangesCounter(void)
{
    unsigned counter = 0;
    FILE *f = open_data("sma_counter.txt");
    if (!f)
        return 0;
    if (fscanf(f, "%u", &counter) != 1)
        counter = 0;
    fclose(f);
    return counter;
}
