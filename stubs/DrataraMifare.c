/*
 * Stand-in for DrataraMifare.dll, the Mifare frame library. Written from this project's caller
 * (TelvoRix.Mifare.EpsoParser); not the maker's library.
 *
 * Host calls build the EPSO request frame (SOH 'S' id f1 f2 STX data ETX BCC, NUL padded to 64)
 * for the simulated reader in SelvaNex3.c; Terminal calls check its answer frame (SOH 's' id f1 f2
 * STX payload ETX BCC) and decode it. Functions: 'A''7' card buffer, 'M''0' card ID, 'M''1' block
 * read, 'M''2' block write.
 */
#include <stdint.h>
#include <stdio.h>
#include <string.h>

enum { MIFARE_OK = 0, MIFARE_ERROR = 1, MIFARE_WRONG_EPSO_FRAME = 4, MIFARE_WRONG_KEY = 6,
       MIFARE_WRONG_BLOCK = 7, MIFARE_WRONG_SECTOR = 9 };

static unsigned char bcc(const char *frame, size_t length)
{
  unsigned char sum = 0;
  while (length--) sum ^= (unsigned char)*frame++;
  return sum | 0x20;
}

static uint32_t request(uint8_t id, char f1, char f2, const char *data, char *frame,
                        uint8_t *length)
{
  int n = snprintf(frame, 64, "\1S%02X%c%c\2%s\3", id, f1, f2, data);
  frame[n] = (char)bcc(frame, (size_t)n);
  memset(frame + n + 1, 0, (size_t)(63 - n));
  *length = (uint8_t)(n + 1);
  return MIFARE_OK;
}

/* Copies the answer's payload into payload (NUL-terminated) when the frame is sound. */
static uint32_t answer(uint8_t id, char f1, char f2, const char *frame, uint8_t length,
                       char *payload)
{
  char head[8];
  snprintf(head, sizeof head, "\1s%02X%c%c\2", id, f1, f2);
  if (length < 9 || length > 64 || memcmp(frame, head, 7) != 0 || frame[length - 2] != 3
      || bcc(frame, length - 1u) != (unsigned char)frame[length - 1])
    return MIFARE_WRONG_EPSO_FRAME;
  memcpy(payload, frame + 7, length - 9u);
  payload[length - 9] = 0;
  return MIFARE_OK;
}

/* Decodes count bytes of hex; 0 when a digit is not hex. */
static int hex_bytes(const char *hex, size_t count, uint8_t *bytes)
{
  size_t i;
  char digits[3] = "";
  for (i = 0; i < count; i++)
  {
    memcpy(digits, hex + 2 * i, 2);
    if (strspn(digits, "0123456789ABCDEFabcdef") != 2 || sscanf(digits, "%2hhx", &bytes[i]) != 1)
      return 0;
  }
  return 1;
}

/* The reader's status in the first payload character: '0' done, 'K' key refused. */
static uint32_t status(const char *payload)
{
  return payload[0] == '0' ? MIFARE_OK : payload[0] == 'K' ? MIFARE_WRONG_KEY : MIFARE_ERROR;
}

static uint32_t block_request(char f2, uint8_t id, uint8_t sector, uint8_t block,
                              const uint8_t *data, const uint8_t *key, uint8_t key_type,
                              char *frame, uint8_t *length)
{
  char text[49];
  int i, n;
  if (sector >= 16) return MIFARE_WRONG_SECTOR;
  if (block >= 4) return MIFARE_WRONG_BLOCK;
  n = sprintf(text, "%02X%X%c", sector, block, key_type == 0 ? 'A' : 'B');
  for (i = 0; i < 6; i++) n += sprintf(text + n, "%02X", key[i]);
  for (i = 0; data != NULL && i < 16; i++) n += sprintf(text + n, "%02X", data[i]);
  return request(id, 'M', f2, text, frame, length);
}

/* Fills the whole buffer of length characters that the caller names: the text, then NULs. */
uint32_t mifareLibVer(char *version, int length)
{
  strncpy(version, "DrataraMifare stand-in 1.0", (size_t)length);
  return MIFARE_OK;
}

uint32_t readCardBufferHost(uint8_t id, char *frame, uint8_t *length)
{
  return request(id, 'A', '7', "", frame, length);
}

uint32_t readCardBufferTerminal(uint8_t id, const char *frame, uint8_t length, char *card_code)
{
  char payload[64];
  uint32_t result = answer(id, 'A', '7', frame, length, payload);
  memset(card_code, 0, 21);
  if (result == MIFARE_OK) strncpy(card_code, payload, 20);
  return result;
}

uint32_t readCardIDHost(uint8_t id, char *frame, uint8_t *length)
{
  return request(id, 'M', '0', "", frame, length);
}

uint32_t readCardIDTerminal(uint8_t id, const char *frame, uint8_t length, uint8_t *card_id,
                            uint8_t *card_id_length)
{
  char payload[64];
  uint32_t result = answer(id, 'M', '0', frame, length, payload);
  size_t count;
  *card_id_length = 0;
  if (result != MIFARE_OK) return result;
  count = strlen(payload) / 2;
  if (count > 10 || strlen(payload) % 2 != 0 || !hex_bytes(payload, count, card_id))
    return MIFARE_WRONG_EPSO_FRAME;
  *card_id_length = (uint8_t)count;
  return MIFARE_OK;
}

uint32_t mfClassicReadHost(uint8_t id, uint8_t sector, uint8_t block, const uint8_t *key,
                           uint8_t key_type, char *frame, uint8_t *length)
{
  return block_request('1', id, sector, block, NULL, key, key_type, frame, length);
}

uint32_t mfClassicReadTerminal(uint8_t id, const char *frame, uint8_t length, uint8_t *data)
{
  char payload[64];
  uint32_t result = answer(id, 'M', '1', frame, length, payload);
  if (result == MIFARE_OK) result = status(payload);
  if (result == MIFARE_OK && (strlen(payload) != 33 || !hex_bytes(payload + 1, 16, data)))
    result = MIFARE_WRONG_EPSO_FRAME;
  return result;
}

uint32_t mfClassicWriteHost(uint8_t id, uint8_t sector, uint8_t block, const uint8_t *data,
                            const uint8_t *key, uint8_t key_type, char *frame, uint8_t *length)
{
  return block_request('2', id, sector, block, data, key, key_type, frame, length);
}

uint32_t mfClassicWriteTerminal(uint8_t id, const char *frame, uint8_t length)
{
  char payload[64];
  uint32_t result = answer(id, 'M', '2', frame, length, payload);
  return result == MIFARE_OK ? status(payload) : result;
}
