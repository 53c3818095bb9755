/*
 * Stand-in for SelvaNex3.dll, the RUD reader library, with one simulated reader behind it.
 * Written from this project's callers (TelvoRix.RUD3.rud3, Rud3Api); not the maker's library.
 *
 * RUD3_DEVICES lists the attached readers as serial:type, e.g. "RUD4-0001:13,RUD2-0002:6"
 * (types: RUD_3 1, RUD_2 6, RUD_4 13); it is read at the first call. RUD3_CARD is the UID (hex)
 * of the card on the reader, read at every card request; unset means no card. A card put on
 * starts with its UID as card code and a fresh Mifare Classic 1K memory.
 * rud3Write takes one EPSO request frame; rud3Read returns the answer computed from it.
 */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

enum { RUD3_OK = 0, RUD3_DEVICE_NOT_FOUND = 2, RUD3_DEVICE_CANNOT_OPEN = 4,
       RUD3_INVALID_BUFFER_SIZE = 5, RUD3_EPSO_ERROR = 6, RUD3_TIMEOUT = 8, RUD3_CARD_NOT_FOUND = 9, RUD3_DEVICE_CANNOT_CLOSE = 10,
       RUD3_WRITE_ERROR = 11, RUD3_READ_ERROR = 12 };
enum { SOH = 1, STX = 2, ETX = 3, MAX_DEVICES = 16, NO_ANSWER = -1 };

typedef struct { char serial[64]; unsigned type; int open; } device;

static device devices[MAX_DEVICES];
static int device_count = -1;

static char card_uid[32];            /* UID of the card on the reader, "" for none */
static size_t uid_bytes;             /* its bytes, held at the start of block 0 */
static char card_code[55];           /* at most 54 characters, as an answer holds */
static unsigned char memory[64][16]; /* 16 sectors of 4 blocks */
static int outputs[4];
static const char *output_names[4] = { "buzzer", "relay", "red LED", "green LED" };

static int pending = NO_ANSWER;      /* RUD3_OK with an answer ready, or the error of the request */
static char answer[64];
static unsigned answer_length;

static void attach(void)
{
  const char *list = getenv("RUD3_DEVICES");
  device_count = 0;
  while (list && *list && device_count < MAX_DEVICES)
  {
    device *d = &devices[device_count];
    size_t length = strcspn(list, ",:");
    if (length > 0 && length < sizeof d->serial)
    {
      memcpy(d->serial, list, length);
      d->type = list[length] == ':' ? (unsigned)atoi(list + length + 1) : 0;
      device_count++;
    }
    list += strcspn(list, ",");
    list += *list == ',';
  }
}

/* The index-th attached reader of the given type (0 = all), or NULL. */
static device *find(unsigned index, uint16_t type)
{
  int i;
  if (device_count < 0) attach();
  for (i = 0; i < device_count; i++)
    if ((type == 0 || devices[i].type == type) && index-- == 0) return &devices[i];
  return NULL;
}

static device *by_serial(const char *serial)
{
  device *d;
  unsigned i;
  for (i = 0; (d = find(i, 0)) != NULL; i++)
    if (strcmp(d->serial, serial) == 0) return d;
  return NULL;
}

static device *by_handle(void *handle)
{
  device *d = (device *)handle;
  return d >= devices && d < devices + MAX_DEVICES && d->open ? d : NULL;
}

static const char *model(const device *d)
{
  return d->type == 1 ? "RUD-3" : d->type == 6 ? "RUD-2" : d->type == 13 ? "RUD-4" : "RUD";
}

static unsigned char bcc(const char *frame, size_t length)
{
  unsigned char sum = 0;
  while (length--) sum ^= (unsigned char)*frame++;
  return sum | 0x20;
}

static int hex_bytes(const char *hex, size_t count, unsigned char *bytes)
{
  size_t i;
  for (i = 0; i < count; i++)
    if (!isxdigit((unsigned char)hex[2 * i]) || !isxdigit((unsigned char)hex[2 * i + 1])
        || sscanf(hex + 2 * i, "%2hhx", &bytes[i]) != 1) return 0;
  return 1;
}

static void bytes_hex(const unsigned char *bytes, size_t count, char *hex)
{
  size_t i;
  for (i = 0; i < count; i++) sprintf(hex + 2 * i, "%02X", bytes[i]);
}

/* Puts the card named by RUD3_CARD on the reader, fresh when it is another card; 0 for none. */
static int card(void)
{
  const char *uid = getenv("RUD3_CARD");
  unsigned char check = 0;
  int sector;
  if (uid == NULL || *uid == 0)
  {
    card_uid[0] = 0;
    return 0;
  }
  if (strcmp(uid, card_uid) != 0)
  {
    snprintf(card_uid, sizeof card_uid, "%s", uid);
    snprintf(card_code, sizeof card_code, "%s", uid);
    memset(memory, 0, sizeof memory);
    for (uid_bytes = 0; uid_bytes < 10 && hex_bytes(uid + 2 * uid_bytes, 1, &memory[0][uid_bytes]);
         uid_bytes++)
      check ^= memory[0][uid_bytes];
    memory[0][uid_bytes] = check;
    for (sector = 0; sector < 16; sector++)
    {
      memset(memory[sector * 4 + 3], 0xFF, 16);
      memcpy(memory[sector * 4 + 3] + 6, "\xFF\x07\x80\x69", 4);
    }
  }
  return 1;
}

/* Mifare Classic block access: data is sector (2 hex), block (1 hex), key type 'A'/'B', key
   (12 hex), and for a write the 16 bytes (32 hex). Answers '0' (+ data), 'K' (key refused) or
   'E' (block refused); returns 0 for a malformed request. */
static int mifare(int write, const char *data, size_t length, char *payload)
{
  unsigned char key[6], block_data[16];
  unsigned sector, block;
  unsigned char *trailer;
  if (length != (write ? 48u : 16u) || sscanf(data, "%2x%1x", &sector, &block) != 2
      || sector > 15 || block > 3 || (data[3] != 'A' && data[3] != 'B')
      || !hex_bytes(data + 4, 6, key) || (write && !hex_bytes(data + 16, 16, block_data)))
    return 0;
  trailer = memory[sector * 4 + 3];
  if (memcmp(key, data[3] == 'A' ? trailer : trailer + 10, 6) != 0) strcpy(payload, "K");
  else if (!write)
  {
    payload[0] = '0';
    bytes_hex(memory[sector * 4 + block], 16, payload + 1);
  }
  else if (sector == 0 && block == 0) strcpy(payload, "E"); /* the manufacturer block */
  else
  {
    memcpy(memory[sector * 4 + block], block_data, 16);
    strcpy(payload, "0");
  }
  return 1;
}

/* Computes the answer to one request; data is what stands between STX and ETX. */
static int reply(device *d, const char *request, const char *data, size_t length)
{
  char f1 = request[4], f2 = request[5], payload[55] = "";
  int which, on = f2 == '1' || f2 == '5';
  if (f1 == 'E' && f2 == '1') snprintf(payload, sizeof payload, "%s %s", model(d), d->serial);
  else if (f1 == 'B' || f1 == 'C' || f1 == 'D')
  {
    which = f1 == 'B' ? 0 : f1 == 'C' ? 1 : (f2 == '1' || f2 == '0') ? 2 : 3;
    if ((which < 3 && f2 != '1' && f2 != '0') || (which == 3 && f2 != '5' && f2 != '4'))
      return RUD3_EPSO_ERROR;
    outputs[which] = on;
    fprintf(stderr, "%s: %s %s\n", d->serial, output_names[which], on ? "on" : "off");
    sprintf(payload, "%d", on);
  }
  else if (!card()) return RUD3_CARD_NOT_FOUND;
  else if (f1 == 'A' && (f2 == '1' || f2 == '7' || f2 == '8')) strcpy(payload, card_code);
  else if (f1 == '5' && f2 == '1' && length < sizeof card_code)
  {
    memcpy(card_code, data, length);
    card_code[length] = 0;
    strcpy(payload, card_code);
  }
  else if (f1 == 'M' && f2 == '0') bytes_hex(memory[0], uid_bytes, payload);
  else if (f1 != 'M' || (f2 != '1' && f2 != '2') || !mifare(f2 == '2', data, length, payload))
    return RUD3_EPSO_ERROR;
  answer_length = (unsigned)snprintf(answer, sizeof answer, "%c%c%c%c%c%c%c%s%c", SOH, 's',
                                     request[2], request[3], f1, f2, STX, payload, ETX);
  answer[answer_length] = (char)bcc(answer, answer_length);
  answer_length++;
  return RUD3_OK;
}

/* Fills the whole buffer of length characters that the caller names: the text, then NULs. */
uint32_t rud3LibVer(char *version, int length)
{
  strncpy(version, "SelvaNex3 stand-in 1.0", (size_t)length);
  return RUD3_OK;
}

uint32_t rud3GetDeviceCount(uint32_t *count, uint16_t type)
{
  for (*count = 0; find(*count, type) != NULL; (*count)++) {}
  return RUD3_OK;
}

uint32_t rud3GetSerialNumber(uint32_t index, uint16_t type, char *serial)
{
  device *d = find(index, type);
  if (d == NULL) return RUD3_DEVICE_NOT_FOUND;
  strcpy(serial, d->serial);
  return RUD3_OK;
}

uint32_t rud3GetDescriptionBySerialNumber(const char *serial, char *description)
{
  device *d = by_serial(serial);
  if (d == NULL) return RUD3_DEVICE_NOT_FOUND;
  sprintf(description, "%s USB reader", model(d));
  return RUD3_OK;
}

uint32_t rud3GetPort(const char *serial, char *port)
{
  device *d = by_serial(serial);
  if (d == NULL) return RUD3_DEVICE_NOT_FOUND;
  sprintf(port, "USB%d", (int)(d - devices) + 1);
  return RUD3_OK;
}

uint32_t rud3Open(void **handle, const char *serial)
{
  device *d = by_serial(serial);
  if (d == NULL) return RUD3_DEVICE_CANNOT_OPEN;
  d->open = 1;
  *handle = d;
  return RUD3_OK;
}

uint32_t rud3Close(void **handle)
{
  device *d = by_handle(*handle);
  if (d == NULL) return RUD3_DEVICE_CANNOT_CLOSE;
  d->open = 0;
  *handle = NULL;
  return RUD3_OK;
}

/* frame: SOH 'S' id id f1 f2 STX data ETX BCC, maybe padded with NULs. */
uint32_t rud3Write(void **handle, const char *frame, uint32_t length, uint32_t *written,
                   uint32_t timeout)
{
  device *d = by_handle(*handle);
  const char *etx;
  (void)timeout;
  *written = 0;
  if (d == NULL) return RUD3_WRITE_ERROR;
  *written = length;
  etx = length > 7 ? memchr(frame + 7, ETX, length - 7) : NULL;
  if (etx == NULL || etx + 1 >= frame + length || frame[0] != SOH || frame[1] != 'S'
      || !isxdigit((unsigned char)frame[2]) || !isxdigit((unsigned char)frame[3])
      || frame[6] != STX || bcc(frame, (size_t)(etx + 1 - frame)) != (unsigned char)etx[1])
    return RUD3_EPSO_ERROR;
  pending = reply(d, frame, frame + 7, (size_t)(etx - frame - 7));
  return RUD3_OK;
}

uint32_t rud3Read(void **handle, char *buffer, uint32_t length, uint32_t *read, uint32_t timeout)
{
  int result = pending;
  (void)timeout;
  *read = 0;
  if (by_handle(*handle) == NULL) return RUD3_READ_ERROR;
  pending = NO_ANSWER;
  if (result == NO_ANSWER) return RUD3_TIMEOUT;
  if (result != RUD3_OK) return (uint32_t)result;
  if (answer_length > length) return RUD3_INVALID_BUFFER_SIZE;
  memcpy(buffer, answer, answer_length);
  if (answer_length < length) buffer[answer_length] = 0;
  *read = answer_length;
  return RUD3_OK;
}
