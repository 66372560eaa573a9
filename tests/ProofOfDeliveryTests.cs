/*
 * Walks the proof-of-delivery screens for the first drop of a taken route. The cases are
 * delivering with the customer's name and signature, full and part rejection of a line with reason
 * and photos, marking a drop undeliverable, and driver notes with photos. Picture writes a small
 * JPEG to a temp file for the photo command, and OnFirstDrop takes the first route and opens drop
 * 0. Each test checks the screen transcript, the status call and mail in the back office log, and
 * the drop cached on the phone under order 101.
 */
using System;
using System.IO;
using Xunit;

namespace Tests
{
    public class ProofOfDeliveryTests
    {
        static string Picture()
        {
            string file = Path.GetTempFileName();
            // 64×48 is the size later asserted on the photo button, which tells a taken picture
            // apart from the camera icon shown for an empty slot.
            using (var picture = new System.Drawing.Bitmap(64, 48)) picture.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);
            return file;
        }

        /// <summary>On the details of the first drop of the route the driver took.</summary>
        static Phone OnFirstDrop()
        {
            var phone = new Phone();
            phone.TakeFirstRoute();
            phone.Do("item listview 0");
            return phone;
        }

        [Fact]
        public void DeliveredWithNameAndSignatureIsSentCachedAndGreen()
        {
            using (var phone = OnFirstDrop())
            {
                // The order lines screen lists each product before the delivery is committed.
                phone.Do("tap activity_drpdetails_deliver");
                Assert.Contains("txtProduct  TextView  \"Apples 5kg\"", phone.Screen);
                phone.Do("tap activity_ordodrdetails_delivercommit", "type activity_orderdel_acceptedby Mia Green", "sign signaturePad", "tap activity_orderdel_Complete");

                Assert.Contains(": ord_orderlist", phone.Screen);
                Assert.Contains("bg=#96ffb7", phone.Line("rl_lst_item", "row 0:"));
                // Status 1 marks the drop delivered; the signature size varies, so the pattern
                // only requires a non-zero byte count.
                Assert.Matches("VanLogikUpdateDeliveryStatus drop 101 status 1 accepted-by 'Mia Green' sign [1-9][0-9]* bytes", phone.BackOffice.Log);
                // The mail body runs the invoice text on without a space and puts the order number
                // on its own line using the platform newline.
                Assert.Contains("outbox: to orders@greengrocer.example | Order delivered | Order has been delivered.Invoice Number: INV-9001" + Environment.NewLine + "OrderNumber: ORD-101", phone.BackOffice.Log);
                Assert.Equal(1, Phone.Cached(101).DeliveryStatus);
                Assert.NotEmpty(Phone.Cached(101).SignImage);
            }
        }

        [Fact]
        public void DeliveryNeedsTheCustomersNameAndSignature()
        {
            using (var phone = OnFirstDrop())
            {
                // With neither name nor signature the name is asked for first; with only the name
                // the signature is asked for; no status call is made either time.
                phone.Do("tap activity_drpdetails_deliver", "tap activity_ordodrdetails_delivercommit", "tap activity_orderdel_Complete");
                Assert.Contains("dialog: \"Please enter customer name.\"", phone.Screen);
                phone.Do("button OK", "type activity_orderdel_acceptedby Mia", "tap activity_orderdel_Complete");
                Assert.Contains("dialog: \"Please take customer sign.\"", phone.Screen);
                Assert.DoesNotContain("VanLogikUpdateDeliveryStatus", phone.BackOffice.Log);
            }
        }

        [Fact]
        public void FullRejectTakesTheWholeLineWithItsReason()
        {
            using (var phone = OnFirstDrop())
            {
                // A plain reject with a reason takes the whole line: all 6 units become rejected,
                // the delivered quantity falls to 0 and the row turns red.
                phone.Do("tap activity_drpdetails_deliver", "tap activity_ordodrdetails_listview 0 txtReject", "pick activity_prompts_reason Refused Delivery", "tap activity_prompts_okay");
                Assert.Contains(": ord_orderdetails", phone.Screen);
                Assert.Contains("bg=#ffa0a0", phone.Line("rl_lst_item", "row 0:"));
                var line = Phone.Cached(101).OrderLines[0];
                Assert.Equal(new object[] { true, 6.0, 0.0, "Refused Delivery" }, new object[] { line.Rejected, line.RejectedQty, line.Qty, line.RejectedReason });

                // Tapping reject again on a fully rejected line leaves the driver on the order
                // details screen.
                phone.Do("tap activity_ordodrdetails_listview 0 txtReject");
                Assert.Contains(": ord_orderdetails", phone.Screen);
            }
        }

        [Fact]
        public void PartRejectRefusesMoreThanOrdered()
        {
            using (var phone = OnFirstDrop())
            {
                // 7 is more than the line's 6, so a dialog refuses it; 2 is then accepted, leaving
                // 4 shown, and with no reason picked the stored reason is Not Available.
                phone.Do("tap activity_drpdetails_deliver", "tap activity_ordodrdetails_listview 0 txtReject", "tap activity_prompts_partreject", "type 1 7", "button Part Reject");
                Assert.Contains("dialog: \"Reject quantity should be less or equal than total quantity(6).\"", phone.Screen);

                phone.Do("button OK", "tap activity_prompts_partreject", "type 1 2", "button Part Reject");
                Assert.Contains("txtQty  TextView  \"4\"", phone.Screen);
                var line = Phone.Cached(101).OrderLines[0];
                Assert.Equal(2.0, line.RejectedQty);
                Assert.Equal("Not Available", line.RejectedReason);
            }
        }

        [Fact]
        public void RejectPhotosAreKeptOnTheLineAndBrowsed()
        {
            using (var phone = OnFirstDrop())
            {
                string picture = Picture();
                phone.Do("tap activity_drpdetails_deliver", "tap activity_ordodrdetails_listview 0 txtReject", "tap activity_procurement_jobphoto");
                Assert.Contains("device: camera: asks for a picture", phone.Screen);
                // A cancelled photo fills no slot: the two pictures land in slots 0 and 1 and slot
                // 2 stays null, as the checks after OK confirm.
                phone.Do("photo " + picture, "tap activity_procurement_jobphoto", "photo -", "tap activity_procurement_jobphoto", "photo " + picture);
                Assert.Contains("image=bitmap 64x48", phone.Line("activity_procurement_jobphoto"));

                // Taps the given controls and returns the photo button's line, so each browse step
                // is checked in one expression.
                string Photo(params string[] taps)
                {
                    phone.Do(taps);
                    return phone.Line("activity_procurement_jobphoto");
                }
                Assert.Contains("image=bitmap 64x48", Photo("tap activity_drivernotes_left"));
                // Moving right onto a slot without a picture shows the camera icon instead of a
                // bitmap; one more step right shows a picture again.
                Assert.Contains("image=drawable/camera1", Photo("tap activity_drivernotes_right", "tap activity_drivernotes_right"));
                Assert.Contains("image=bitmap 64x48", Photo("tap activity_drivernotes_right"));

                phone.Do("tap activity_prompts_okay");
                var images = Phone.Cached(101).OrderLines[0].RejectedImages;
                Assert.NotEmpty(images[0].Image);
                Assert.NotEmpty(images[1].Image);
                Assert.Null(images[2]);
            }
        }

        [Fact]
        public void UnableToDeliverSendsFailedWithReasonNotesAndPhoto()
        {
            using (var phone = OnFirstDrop())
            {
                // Unable to deliver sends status -1 with the picked reason, the notes and a proof
                // photo, but with no name and no signature bytes.
                phone.Do("tap activity_drpdetails_undeliverable", "pick activity_prompts_reason Unsafe To Deliver", "type activity_procurement_notes Dog loose",
                    "tap activity_procurement_jobphoto", "photo " + Picture(), "tap activity_prompts_okay");
                Assert.Contains("bg=#ffa0a0", phone.Line("rl_lst_item", "row 0:"));
                Assert.Matches("VanLogikUpdateDeliveryStatus drop 101 status -1 accepted-by '' sign 0 bytes reason 'Unsafe To Deliver' notes 'Dog loose' proof [1-9][0-9]* bytes", phone.BackOffice.Log);
                Assert.Equal(-1, Phone.Cached(101).DeliveryStatus);
                // The cached drop is marked in sync after the status call is made.
                Assert.True(Phone.Cached(101).InSync);

                // Holding the row and answering Yes, then reopening the drop's undeliverable
                // prompt, shows Not Available selected rather than the reason picked before.
                phone.Do("hold listview 0", "button Yes", "item listview 0", "tap activity_drpdetails_undeliverable");
                Assert.Contains("selected=\"Not Available\"", phone.Line("activity_prompts_reason"));
            }
        }

        [Fact]
        public void DriverNotesNeedANoteAndKeepUpToTenPhotos()
        {
            using (var phone = OnFirstDrop())
            {
                phone.Do("tap activity_drpdetails_driveNotesbtn", "tap activity_drivernote_commit");
                // Committing with no note is refused with a dialog and the notes screen stays
                // open.
                Assert.Contains("dialog: \"Please  enter driver notes.\"", phone.Screen);

                phone.Do("button OK");
                // Eleven pictures are taken, one more than the ten the drop keeps, each kept one
                // holding image bytes.
                for (int i = 0; i < 11; i++) phone.Do("tap activity_procurement_jobphoto", "photo " + Picture());
                phone.Do("type activity_drivernote_note Leave by the gate", "tap activity_drivernote_commit");
                Assert.Contains(": ord_dropdetails", phone.Screen);
                var drop = Phone.Cached(101);
                Assert.Equal("Leave by the gate", drop.SLDriverNote);
                Assert.Equal(10, drop.EntranceImages.Length);
                Assert.All(drop.EntranceImages, image => Assert.NotEmpty(image.Image));

                // Reopening the notes screen shows the saved note and a stored picture on the
                // photo button.
                phone.Do("tap activity_drpdetails_driveNotesbtn");
                Assert.Contains("\"Leave by the gate\"", phone.Line("activity_drivernote_note"));
                Assert.Contains("image=bitmap 64x48", phone.Line("activity_procurement_jobphoto"));
            }
        }
    }
}
