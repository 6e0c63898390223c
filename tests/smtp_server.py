"""Mail server for the tests: 127.0.0.1:25, AUTH LOGIN/PLAIN after STARTTLS (the certificate for localhost
in /etc/pririmex-smtp that .ci/services.sh makes) for biblioteka/haslo only,
mail without AUTH too (not after a refused login). Each message goes to $SMTP_MAILDIR as its own .eml:
X-Mail-From, one X-Rcpt-To per recipient, then the data as received. Run with /usr/bin/python3."""
import os, ssl, tempfile, threading
from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult

MAILDIR = os.environ.get("SMTP_MAILDIR", "/tmp/pririmex-mail")


def authenticate(server, session, envelope, mechanism, data):
    ok = data.login == b"biblioteka" and data.password == b"haslo"
    session.refused = not ok
    return AuthResult(success=ok, handled=False)


class Handler:
    async def handle_MAIL(self, server, session, envelope, address, options):
        if getattr(session, "refused", False):
            return "530 5.7.0 Authentication required"
        envelope.mail_from = address
        envelope.mail_options.extend(options)
        return "250 OK"

    async def handle_DATA(self, server, session, envelope):
        head = "X-Mail-From: %s\r\n" % envelope.mail_from
        head += "".join("X-Rcpt-To: %s\r\n" % r for r in envelope.rcpt_tos)
        fd, path = tempfile.mkstemp(dir=MAILDIR)
        with os.fdopen(fd, "wb") as f:
            f.write(head.encode() + envelope.original_content)
        os.rename(path, path + ".eml")
        return "250 OK"


if __name__ == "__main__":
    os.makedirs(MAILDIR, exist_ok=True)
    tls = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
    tls.load_cert_chain("/etc/pririmex-smtp/cert.pem", "/etc/pririmex-smtp/key.pem")
    # Mono's SmtpClient (SMTPMail) offers TLS 1.0 alone; EmailMessage's SslStream takes TLS 1.2.
    tls.minimum_version = ssl.TLSVersion.TLSv1
    tls.set_ciphers("DEFAULT:@SECLEVEL=0")
    Controller(Handler(), hostname="127.0.0.1", port=25, authenticator=authenticate, tls_context=tls).start()
    threading.Event().wait()
